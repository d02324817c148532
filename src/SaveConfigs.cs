using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Named presets ("configs") of the reward pool, the trait pool and the mutators. Each kind keeps
/// its configs in one file under the data folder: RewardConfigs, TraitConfigs, MutatorConfigs.
/// A config holds the names of the elements that are active in it.
/// </summary>
public class SaveConfigs : MonoBehaviour
{
	public GameController gc;

	// The kind opened last and its configs, as listed by the config menus.
	public string configType = "";

	public List<ConfigSaveData> dataList = new List<ConfigSaveData>();

	// The name typed for a save, and the config picked for deletion.
	public string nameChosen = "";

	public string curDeleting = "";

	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	private string ConfigFilePath(string myConfigType)
	{
		string folder = Application.persistentDataPath + "/Configs/";
		if (!Directory.Exists(folder))
		{
			Directory.CreateDirectory(folder);
		}
		return folder + myConfigType + ".xml";
	}

	/// <summary>
	/// Reads the configs of one kind into dataList.
	/// </summary>
	public void OpenLoadConfig(string myConfigType)
	{
		if (this.gc == null)
		{
			this.gc = GameController.gameController;
		}
		this.configType = myConfigType;
		this.dataList = this.ReadConfigs(myConfigType);
		if (this.gc.consoleVersion)
		{
			// Consoles show fixed slots, one row each, named by number when empty.
			while (this.dataList.Count < 5)
			{
				ConfigSaveData emptyData = new ConfigSaveData();
				emptyData.configName = "Empty";
				emptyData.configType = myConfigType;
				this.dataList.Add(emptyData);
			}
		}
	}

	private List<ConfigSaveData> ReadConfigs(string myConfigType)
	{
		string path = this.ConfigFilePath(myConfigType);
		if (!File.Exists(path))
		{
			return new List<ConfigSaveData>();
		}
		try
		{
			XmlSerializer serializer = new XmlSerializer(typeof(List<ConfigSaveData>));
			using (FileStream fileStream = File.Open(path, FileMode.Open))
			{
				return (List<ConfigSaveData>)serializer.Deserialize(fileStream);
			}
		}
		catch (Exception e)
		{
			Debug.LogError("Couldn't read configs " + path + ": " + e.Message);
			return new List<ConfigSaveData>();
		}
	}

	private void WriteConfigs()
	{
		List<ConfigSaveData> savedList = new List<ConfigSaveData>();
		for (int i = 0; i < this.dataList.Count; i++)
		{
			if (this.dataList[i].configName != "Empty")
			{
				savedList.Add(this.dataList[i]);
			}
		}
		XmlSerializer serializer = new XmlSerializer(typeof(List<ConfigSaveData>));
		using (FileStream fileStream = File.Create(this.ConfigFilePath(this.configType)))
		{
			serializer.Serialize(fileStream, savedList);
		}
	}

	/// <summary>
	/// The names of the elements active now in the open kind: the items or traits taken out of the
	/// pool (the list's details show them under "Remove"), or the mutators on ("Add").
	/// </summary>
	private List<string> GetActiveElements()
	{
		List<string> activeElements = new List<string>();
		if (this.configType == "MutatorConfigs")
		{
			activeElements.AddRange(this.gc.challenges);
			return activeElements;
		}
		List<Unlock> unlockList = this.configType == "TraitConfigs" ? this.gc.sessionDataBig.traitUnlocks : this.gc.sessionDataBig.itemUnlocks;
		for (int i = 0; i < unlockList.Count; i++)
		{
			if (unlockList[i].unlocked && unlockList[i].notActive)
			{
				activeElements.Add(unlockList[i].unlockName);
			}
		}
		return activeElements;
	}

	/// <summary>
	/// Makes exactly the given elements active in the open kind (out of the pool, or on).
	/// </summary>
	public void LoadElements(List<string> activeElements)
	{
		if (this.configType == "MutatorConfigs")
		{
			this.gc.challenges.Clear();
			this.gc.originalChallenges.Clear();
			for (int i = 0; i < activeElements.Count; i++)
			{
				this.gc.challenges.Add(activeElements[i]);
				this.gc.originalChallenges.Add(activeElements[i]);
			}
			return;
		}
		List<Unlock> unlockList = this.configType == "TraitConfigs" ? this.gc.sessionDataBig.traitUnlocks : this.gc.sessionDataBig.itemUnlocks;
		for (int j = 0; j < unlockList.Count; j++)
		{
			if (unlockList[j].unlocked)
			{
				unlockList[j].notActive = activeElements.Contains(unlockList[j].unlockName);
			}
		}
		this.gc.unlocks.SaveUnlockData(true);
	}

	/// <summary>
	/// Loads the config called configName of the open kind.
	/// </summary>
	public void LoadConfig(string configName, bool silent)
	{
		for (int i = 0; i < this.dataList.Count; i++)
		{
			if (this.dataList[i].configName == configName)
			{
				this.nameChosen = configName;
				this.LoadElements(this.dataList[i].activeElements);
				if (!silent)
				{
					this.gc.audioHandler.PlayMust(this.gc.playerAgent, "SelectItem");
				}
				return;
			}
		}
	}

	/// <summary>
	/// Stores what is active now under nameChosen, replacing a config of the same name.
	/// </summary>
	public void SaveConfig()
	{
		ConfigSaveData configSaveData = null;
		for (int i = 0; i < this.dataList.Count; i++)
		{
			if (this.dataList[i].configName == this.nameChosen)
			{
				configSaveData = this.dataList[i];
			}
		}
		if (configSaveData == null)
		{
			configSaveData = new ConfigSaveData();
			configSaveData.configName = this.nameChosen;
			configSaveData.configType = this.configType;
			this.dataList.Add(configSaveData);
		}
		configSaveData.activeElements = this.GetActiveElements();
		this.WriteConfigs();
	}

	/// <summary>
	/// Stores what is active now in the fixed slot slotNum (consoles), named configName or by
	/// its slot number.
	/// </summary>
	public void SaveElements(string configName, int slotNum)
	{
		while (this.dataList.Count <= slotNum)
		{
			ConfigSaveData emptyData = new ConfigSaveData();
			emptyData.configName = "Empty";
			emptyData.configType = this.configType;
			this.dataList.Add(emptyData);
		}
		ConfigSaveData configSaveData = this.dataList[slotNum];
		configSaveData.configName = (configName != null && configName != "") ? configName : (slotNum + 1).ToString();
		configSaveData.configType = this.configType;
		configSaveData.activeElements = this.GetActiveElements();
		this.WriteConfigs();
	}

	/// <summary>
	/// Removes the config called curDeleting from the open kind.
	/// </summary>
	public void DeleteConfigData()
	{
		for (int i = this.dataList.Count - 1; i >= 0; i--)
		{
			if (this.dataList[i].configName == this.curDeleting)
			{
				this.dataList.RemoveAt(i);
			}
		}
		this.WriteConfigs();
		this.curDeleting = "";
	}
}
