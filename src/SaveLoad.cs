using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Keeps the player's settings between sessions: the general settings (SessionDataBig's language,
/// audio, gameplay, control and Twitch settings, plus the save slot) in Settings.xml and the
/// display settings (window mode, resolution, monitor, VSync) in TechSettings.xml, both under
/// Application.persistentDataPath. On consoles the platform hands the data back through
/// ConsoleDataLoadCompleted.
/// </summary>
public class SaveLoad : MonoBehaviour
{
	public GameController gc;

	public const string settingsFileName = "Settings.xml";

	public const string techSettingsFileName = "TechSettings.xml";

	/// <summary>
	/// The general settings as stored. Every field has the name of the SessionDataBig field it
	/// keeps (saveSlot is the menu's save slot).
	/// </summary>
	[Serializable]
	public class SettingsData
	{
		public string gameLanguage = "english";
		public bool fanTranslationsOn;
		public string fontSelection = "NormalFont";
		public string lightingType = "Full";
		public bool softwareCursor;
		public bool alienFXEnabled = true;
		public bool musicOn = true;
		public int musicVolume = 100;
		public int SFXVolume = 100;
		public bool soundWhenUnfocused;
		public bool screenShakeDisabled;
		public bool screenShakeHalved;
		public bool bloodEnabled = true;
		public bool endLevelTimer;
		public string splitScreenMode = "FullAndSplit";
		public string splitScreenModeFourPlayer = "FullAndSplit";
		public bool freezeFramesDisabled;
		public bool damageNumbersDisabled;
		public bool objectGlowDisabled;
		public string minimapSetting = "AlwaysOn";
		public bool autoSortInventory;
		public string autoAim = "On";
		public bool autoEquipWeapons = true;
		public bool pvp;
		public bool slowMotionMenus = true;
		public bool slowMotionCinematic = true;
		public bool showPlayerIdentifier;
		public bool noShowNPCIdentifier;
		public bool timerOn;
		public bool profanityFilter;
		public string player1Controller = "Keyboard";
		public bool trackpadMode;
		public float cameraSpeedKeyboard = 0.1f;
		public float cameraSpeedG1 = 0.1f;
		public float cameraSpeedG2 = 0.1f;
		public float cameraSpeedG3 = 0.1f;
		public float cameraSpeedG4 = 0.1f;
		public int vibrationG1 = 100;
		public int vibrationG2 = 100;
		public int vibrationG3 = 100;
		public int vibrationG4 = 100;
		public string buttonImagesG1 = "Recommended";
		public string buttonImagesG2 = "Recommended";
		public string buttonImagesG3 = "Recommended";
		public string buttonImagesG4 = "Recommended";
		public bool twitchOn;
		public int twitchVoteDuration = 30;
		public bool twitchTraits = true;
		public bool twitchLevelFeelings = true;
		public bool twitchRewards = true;
		public string regionSetting = "ClosestRegion";
		public string multFilter = "None";
		public int saveSlot = 1;
	}

	/// <summary>
	/// The display settings as stored, under the SessionDataBig field names.
	/// </summary>
	[Serializable]
	public class TechSettingsData
	{
		public FullScreenMode fullScreenMode = FullScreenMode.FullScreenWindow;
		public int resolutionWidth;
		public int resolutionHeight;
		public int monitorNum;
		public bool vSyncEnabled = true;
	}

	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	private GameController GetGC()
	{
		if (this.gc == null)
		{
			this.gc = GameController.gameController;
		}
		return this.gc;
	}

	private string FilePath(string fileName)
	{
		return Application.persistentDataPath + "/" + fileName;
	}

	/// <summary>
	/// Copies the fields of one object into the fields of the same name on another.
	/// </summary>
	private static void CopyFields(object from, object to)
	{
		FieldInfo[] fields = from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
		for (int i = 0; i < fields.Length; i++)
		{
			FieldInfo toField = to.GetType().GetField(fields[i].Name, BindingFlags.Public | BindingFlags.Instance);
			if (toField != null && toField.FieldType == fields[i].FieldType)
			{
				toField.SetValue(to, fields[i].GetValue(from));
			}
		}
	}

	private void WriteFile<T>(string fileName, T data)
	{
		try
		{
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			using (FileStream fileStream = File.Create(this.FilePath(fileName)))
			{
				serializer.Serialize(fileStream, data);
			}
		}
		catch (Exception e)
		{
			Debug.LogError("Couldn't save " + fileName + ": " + e.Message);
		}
	}

	private T ReadFile<T>(string fileName) where T : class
	{
		string path = this.FilePath(fileName);
		if (!File.Exists(path))
		{
			return null;
		}
		try
		{
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			using (FileStream fileStream = File.Open(path, FileMode.Open))
			{
				return (T)serializer.Deserialize(fileStream);
			}
		}
		catch (Exception e)
		{
			Debug.LogError("Couldn't load " + fileName + ": " + e.Message);
			return null;
		}
	}

	private SettingsData GetSettingsData()
	{
		GameController myGC = this.GetGC();
		SettingsData settingsData = new SettingsData();
		SaveLoad.CopyFields(myGC.sessionDataBig, settingsData);
		if (myGC.menuGUI != null)
		{
			settingsData.saveSlot = myGC.menuGUI.saveSlotSetting;
		}
		return settingsData;
	}

	private void ApplySettingsData(SettingsData settingsData)
	{
		GameController myGC = this.GetGC();
		SaveLoad.CopyFields(settingsData, myGC.sessionDataBig);
		if (myGC.menuGUI != null)
		{
			myGC.menuGUI.saveSlotSetting = Mathf.Clamp(settingsData.saveSlot, 1, 5);
		}
	}

	private TechSettingsData GetTechSettingsData()
	{
		TechSettingsData techSettingsData = new TechSettingsData();
		SaveLoad.CopyFields(this.GetGC().sessionDataBig, techSettingsData);
		return techSettingsData;
	}

	private void ApplyTechSettingsData(TechSettingsData techSettingsData)
	{
		SessionDataBig sessionDataBig = this.GetGC().sessionDataBig;
		SaveLoad.CopyFields(techSettingsData, sessionDataBig);
		QualitySettings.vSyncCount = sessionDataBig.vSyncEnabled ? 1 : 0;
		if (sessionDataBig.resolutionWidth > 0 && sessionDataBig.resolutionHeight > 0)
		{
			Screen.SetResolution(sessionDataBig.resolutionWidth, sessionDataBig.resolutionHeight, sessionDataBig.fullScreenMode);
		}
		else
		{
			Screen.fullScreenMode = sessionDataBig.fullScreenMode;
		}
	}

	/// <summary>
	/// Writes the general settings.
	/// </summary>
	public void SaveSettings()
	{
		GameController myGC = this.GetGC();
		if (myGC.consoleVersion)
		{
			myGC.consoleFunctions.SaveData(this.GetSettingsData(), "Settings");
			return;
		}
		this.WriteFile<SettingsData>(SaveLoad.settingsFileName, this.GetSettingsData());
		// The key bindings are kept by Rewired's user data store.
		Rewired.ReInput.userDataStore.Save();
	}

	/// <summary>
	/// Writes the display settings.
	/// </summary>
	public void SaveTechSettings()
	{
		GameController myGC = this.GetGC();
		if (myGC.consoleVersion)
		{
			myGC.consoleFunctions.SaveData(this.GetTechSettingsData(), "TechSettings");
			return;
		}
		this.WriteFile<TechSettingsData>(SaveLoad.techSettingsFileName, this.GetTechSettingsData());
	}

	/// <summary>
	/// Reads both settings files into SessionDataBig at start. Missing files keep the defaults.
	/// </summary>
	public void LoadSettings()
	{
		GameController myGC = this.GetGC();
		if (myGC.consoleVersion)
		{
			myGC.consoleFunctions.LoadData("Settings", "Settings", false);
			myGC.consoleFunctions.LoadData("TechSettings", "TechSettings", false);
			return;
		}
		SettingsData settingsData = this.ReadFile<SettingsData>(SaveLoad.settingsFileName);
		if (settingsData != null)
		{
			this.ApplySettingsData(settingsData);
		}
		TechSettingsData techSettingsData = this.ReadFile<TechSettingsData>(SaveLoad.techSettingsFileName);
		if (techSettingsData != null)
		{
			this.ApplyTechSettingsData(techSettingsData);
		}
	}

	/// <summary>
	/// A console load finished: o is the object that was saved under loadedFileName.
	/// </summary>
	public void ConsoleDataLoadCompleted(object o, string loadedFileName, string purposeName, bool secondTry, int extraNum, string extraString)
	{
		if (purposeName == "Settings" && o is SettingsData)
		{
			this.ApplySettingsData((SettingsData)o);
		}
		else if (purposeName == "TechSettings" && o is TechSettingsData)
		{
			this.ApplyTechSettingsData((TechSettingsData)o);
		}
	}

	/// <summary>
	/// A console load failed: on the first try it is asked once more; settings then keep their
	/// defaults.
	/// </summary>
	public void ConsoleDataLoadFailed(string loadedFileName, string purposeName, bool secondTry, int extraNum, string extraString)
	{
		if (!secondTry)
		{
			this.GetGC().consoleFunctions.LoadData(loadedFileName, purposeName, true, extraNum, extraString);
			return;
		}
		Debug.Log("No saved data for " + purposeName + ", using defaults");
	}
}
