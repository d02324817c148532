/*
 * Resolves a key plus a category such as "Agent" or "Item" into display text. The text comes from
 * the built-in spreadsheet rows held by the GameController or, when fan translations are on, from
 * CSV files under the Localization folder. RealAwake picks the language, starts one GetCSV
 * coroutine per category through GetTranslations, and sets two font flags from the Interface
 * sheet. GetCSV fills one of eight static dictionaries that every instance shares, and GetName
 * reads these instead of the rows in fan mode. GetName falls back to English for empty or
 * unknown-language text and returns an "E_" string when a lookup throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Google2u;
using UnityEngine;

public class NameDB : MonoBehaviour
{
	public GameController gc;

	public string language;

	/// <summary>
	/// The eight fan dictionaries map the key in a sheet's first column to its text. Being static,
	/// they are shared by every NameDB and outlive any one instance. Each is cleared and refilled
	/// only by the GetCSV run for its own file.
	/// </summary>
	public static Dictionary<string, string> fanAgent = new Dictionary<string, string>();

	public static Dictionary<string, string> fanItem = new Dictionary<string, string>();

	public static Dictionary<string, string> fanObject = new Dictionary<string, string>();

	public static Dictionary<string, string> fanStatusEffect = new Dictionary<string, string>();

	public static Dictionary<string, string> fanInterface = new Dictionary<string, string>();

	public static Dictionary<string, string> fanDialogue = new Dictionary<string, string>();

	public static Dictionary<string, string> fanDescription = new Dictionary<string, string>();

	public static Dictionary<string, string> fanUnlock = new Dictionary<string, string>();

	/// <summary>
	/// Set by GetTranslations as soon as the coroutines start, not when they finish, and never
	/// cleared here. Later RealAwake calls therefore do not reload the files, even if a load
	/// produced nothing.
	/// </summary>
	public static bool gotFanTranslations;

	/// <summary>
	/// Splits on a comma only when an even number of quotes follows it to the end of the line, that
	/// is, when the comma is outside a quoted field. For Key,"a, b", the pieces are Key, "a, b" and
	/// an empty third field.
	/// </summary>
	private static string SPLIT_RE = ",(?=(?:[^\"]*\"[^\"]*\")*(?![^\"]*\"))";

	/// <summary>
	/// The two-character breaks come first in the alternation so that a CRLF counts as one break
	/// instead of producing an extra empty line.
	/// </summary>
	private static string LINE_SPLIT_RE = "\\r\\n|\\n\\r|\\n|\\r";

	private static char[] TRIM_CHARS = new char[] { '"' };

	public bool setupNameDB;

	private void Awake()
	{
	}

	/// <summary>
	/// Must run before any GetName call, since gc and language are assigned only here while Awake
	/// and Start are empty. Without it, each lookup fails inside its try block and returns its
	/// error string.
	/// </summary>
	public void RealAwake()
	{
		gc = GameController.gameController;
		if (gc.sessionDataBig.gameLanguage != "" && gc.sessionDataBig.gameLanguage != null)
		{
			language = gc.sessionDataBig.gameLanguage;
		}
		else
		{
			language = "english";
		}
		// Files load when fan translations are on or when gc.translationFiles is set, but GetName
		// reads the fan dictionaries only while fanTranslationsOn is true.
		if (gc.sessionDataBig.fanTranslationsOn || gc.translationFiles)
		{
			if (!gotFanTranslations)
			{
				GetTranslations();
			}
		}
		if (gc.sessionDataBig.fanTranslationsOn)
		{
			// This can run before the coroutines started just above have filled fanInterface. A
			// lookup that misses then returns "E_SpecialCharacterSizeFitting", which leaves the
			// flag unset until GetCSV has loaded the Interface sheet and applies them again.
			ApplyFanFontFlags();
		}
		else
		{
			// With fan translations off, both font flags are forced to false, whereas
			// ApplyFanFontFlags can only ever set them to true.
			gc.sessionDataBig.specialCharacterSizeFitting = false;
			gc.sessionDataBig.usePolishCharacters = false;
		}
	}

	private void Start()
	{
	}

	public void GetTranslations()
	{
		// Each coroutine runs on its own and finishes after this method returns, so the
		// dictionaries fill in some later frame, in no fixed order.
		StartCoroutine(GetCSV("SOR Names - AgentNameDB"));
		StartCoroutine(GetCSV("SOR Names - ItemNameDB"));
		StartCoroutine(GetCSV("SOR Names - ObjectNameDB"));
		StartCoroutine(GetCSV("SOR Names - StatusEffectNameDB"));
		StartCoroutine(GetCSV("SOR Names - InterfaceNameDB"));
		StartCoroutine(GetCSV("SOR Names - DialogueNameDB"));
		StartCoroutine(GetCSV("SOR Names - DescriptionNameDB"));
		StartCoroutine(GetCSV("SOR Names - UnlockNameDB"));
		gotFanTranslations = true;
	}

	private IEnumerator GetCSV(string csvFileName)
	{
		string myText = "";

		// The URL is built from Application.dataPath, so each sheet must sit in a Localization
		// folder under the game's data directory with exactly this name plus .csv.
		WWW www = new WWW("file://" + Application.dataPath + "/Localization/" + csvFileName + ".csv");
		yield return www;
		// On an error the text stays empty, and the matching dictionary is still cleared below. A
		// missing file therefore leaves that category with no fan entries.
		if (www.error == null || www.error == "")
		{
			myText = www.text;
		}
		else
		{
			Debug.Log("Couldn't find file " + csvFileName + ".csv");
		}

		Dictionary<string, string> dictRef = null;
		if (csvFileName != null)
		{
			// A file name outside these eight leaves dictRef null, and the loaded text is
			// discarded.
			switch (csvFileName)
			{
				case "SOR Names - AgentNameDB":
					dictRef = fanAgent;
					break;
				case "SOR Names - ItemNameDB":
					dictRef = fanItem;
					break;
				case "SOR Names - ObjectNameDB":
					dictRef = fanObject;
					break;
				case "SOR Names - StatusEffectNameDB":
					dictRef = fanStatusEffect;
					break;
				case "SOR Names - InterfaceNameDB":
					dictRef = fanInterface;
					break;
				case "SOR Names - DialogueNameDB":
					dictRef = fanDialogue;
					break;
				case "SOR Names - DescriptionNameDB":
					dictRef = fanDescription;
					break;
				case "SOR Names - UnlockNameDB":
					dictRef = fanUnlock;
					break;
			}
		}

		if (dictRef != null)
		{
			dictRef.Clear();
			string[] lines = Regex.Split(myText, LINE_SPLIT_RE);

			// Start at index 1 to skip header
			for (int i = 1; i < lines.Length; i++)
			{
				// Each row is read as key, fallback text, preferred text, so a row reaching the
				// checks below needs at least three columns after the split.
				string[] entries = Regex.Split(lines[i], SPLIT_RE);
				if (entries.Length == 0 || entries[0] == "")
				{
					continue;
				}
				// The third column wins when it is not empty; otherwise the second column is used.
				if (entries[2] == "")
				{
					// Strips one quote from each end, then turns doubled quotes into single ones,
					// as CSV quoting requires: "He said ""hi""" becomes He said "hi".
					string newVal = Regex.Replace(entries[1], "^\"|\"$", "");
					newVal = newVal.Replace("\"\"", "\"");
					// Add throws on a key repeated within the sheet, which ends this coroutine and
					// leaves the rest of that sheet unread.
					dictRef.Add(entries[0], newVal);
				}
				else
				{
					string newVal = Regex.Replace(entries[2], "^\"|\"$", "");
					newVal = newVal.Replace("\"\"", "\"");
					dictRef.Add(entries[0], newVal);
				}
			}
			// Reapplies the font flags now that the Interface keys are present.
			if (dictRef == fanInterface && gc.sessionDataBig.fanTranslationsOn)
			{
				ApplyFanFontFlags();
			}
		}
	}

	/// <summary>
	/// Reads two Interface keys through GetName and accepts only True, true or TRUE. Any other
	/// value, including an "E_" miss, leaves that flag as it was.
	/// </summary>
	private void ApplyFanFontFlags()
	{
		string sizeFitting = GetName("SpecialCharacterSizeFitting", "Interface");
		if (sizeFitting == "True" || sizeFitting == "true" || sizeFitting == "TRUE")
		{
			gc.sessionDataBig.specialCharacterSizeFitting = true;
		}
		string polishCharacters = GetName("PolishCharacters", "Interface");
		if (polishCharacters == "True" || polishCharacters == "true" || polishCharacters == "TRUE")
		{
			gc.sessionDataBig.usePolishCharacters = true;
		}
	}

	/// <summary>
	/// Turns the key into a rowIds enum value and uses its integer as the index into Rows, which
	/// relies on enum order matching row order. An unknown key makes Enum.Parse throw, and GetName
	/// catches that. The seven sibling getters below work the same way.
	/// </summary>
	public AgentNameDBRow GetRowAgent(string in_RowString)
	{
		return gc.AgentNames.Rows[(int)Enum.Parse(typeof(AgentNameDB.rowIds), in_RowString)];
	}

	public ItemNameDBRow GetRowItem(string in_RowString)
	{
		return gc.ItemNames.Rows[(int)Enum.Parse(typeof(ItemNameDB.rowIds), in_RowString)];
	}

	public ObjectNameDBRow GetRowObject(string in_RowString)
	{
		return gc.ObjectNames.Rows[(int)Enum.Parse(typeof(ObjectNameDB.rowIds), in_RowString)];
	}

	public StatusEffectNameDBRow GetRowStatusEffect(string in_RowString)
	{
		return gc.StatusEffectNames.Rows[(int)Enum.Parse(typeof(StatusEffectNameDB.rowIds), in_RowString)];
	}

	public InterfaceNameDBRow GetRowInterface(string in_RowString)
	{
		return gc.InterfaceNames.Rows[(int)Enum.Parse(typeof(InterfaceNameDB.rowIds), in_RowString)];
	}

	public DialogueNameDBRow GetRowDialogue(string in_RowString)
	{
		return gc.DialogueNames.Rows[(int)Enum.Parse(typeof(DialogueNameDB.rowIds), in_RowString)];
	}

	public DescriptionNameDBRow GetRowDescription(string in_RowString)
	{
		return gc.DescriptionNames.Rows[(int)Enum.Parse(typeof(DescriptionNameDB.rowIds), in_RowString)];
	}

	public UnlockNameDBRow GetRowUnlock(string in_RowString)
	{
		return gc.UnlockNames.Rows[(int)Enum.Parse(typeof(UnlockNameDB.rowIds), in_RowString)];
	}

	/// <summary>
	/// Fan mode ignores language and reads only the fan dictionary. A key missing there, including
	/// one whose sheet has not loaded yet, gives the error string rather than the built-in text.
	/// </summary>
	public string GetName(string myName, string type)
	{
		switch (type)
		{
			case "Agent":
				try
				{
					if (gc.sessionDataBig.fanTranslationsOn)
					{
						return fanAgent[myName];
					}
					string result = "";
					string lang;
					// A language outside the listed cases leaves result empty and so falls through
					// to English, as does an empty translation cell.
					if ((lang = language) != null)
					{
						switch (lang)
						{
							// English returns directly and skips the empty check below.
							case "english":
								return GetRowAgent(myName)._English;
							case "schinese":
								// Only the Chinese column is redirected. With gc.chineseVersion
								// set, a listed key such as "Cop" is looked up as "Cop_Chinese",
								// and the English fallback and any error string then use that
								// redirected key too.
								if (gc.chineseVersion)
								{
									myName = ChineseOnlyAgent(myName);
								}
								result = GetRowAgent(myName)._Chinese;
								break;
							case "german":
								result = GetRowAgent(myName)._German;
								break;
							case "spanish":
								result = GetRowAgent(myName)._Spanish;
								break;
							case "brazilian":
								result = GetRowAgent(myName)._Brazilian;
								break;
							case "russian":
								result = GetRowAgent(myName)._Russian;
								break;
							case "french":
								result = GetRowAgent(myName)._French;
								break;
							case "koreana":
								result = GetRowAgent(myName)._Korean;
								break;
						}
					}
					if (result == "")
					{
						result = GetRowAgent(myName)._English;
					}
					return result;
				}
				catch
				{
					break;
				}
			case "Item":
				try
				{
					if (gc.sessionDataBig.fanTranslationsOn)
					{
						return fanItem[myName];
					}
					string result = "";
					string lang;
					if ((lang = language) != null)
					{
						switch (lang)
						{
							case "english":
								return GetRowItem(myName)._English;
							case "schinese":
								if (gc.chineseVersion)
								{
									myName = ChineseOnlyItem(myName);
								}
								result = GetRowItem(myName)._Chinese;
								break;
							case "german":
								result = GetRowItem(myName)._German;
								break;
							case "spanish":
								result = GetRowItem(myName)._Spanish;
								break;
							case "brazilian":
								result = GetRowItem(myName)._Brazilian;
								break;
							case "russian":
								result = GetRowItem(myName)._Russian;
								break;
							case "french":
								result = GetRowItem(myName)._French;
								break;
							case "koreana":
								result = GetRowItem(myName)._Korean;
								break;
						}
					}
					if (result == "")
					{
						result = GetRowItem(myName)._English;
					}
					return result;
				}
				catch
				{
					break;
				}
			case "Object":
				try
				{
					if (gc.sessionDataBig.fanTranslationsOn)
					{
						return fanObject[myName];
					}
					string result = "";
					string lang;
					if ((lang = language) != null)
					{
						switch (lang)
						{
							case "english":
								return GetRowObject(myName)._English;
							case "schinese":
								if (gc.chineseVersion)
								{
									myName = ChineseOnlyObject(myName);
								}
								result = GetRowObject(myName)._Chinese;
								break;
							case "german":
								result = GetRowObject(myName)._German;
								break;
							case "spanish":
								result = GetRowObject(myName)._Spanish;
								break;
							case "brazilian":
								result = GetRowObject(myName)._Brazilian;
								break;
							case "russian":
								result = GetRowObject(myName)._Russian;
								break;
							case "french":
								result = GetRowObject(myName)._French;
								break;
							case "koreana":
								result = GetRowObject(myName)._Korean;
								break;
						}
					}
					if (result == "")
					{
						result = GetRowObject(myName)._English;
					}
					return result;
				}
				catch
				{
					break;
				}
			case "StatusEffect":
				try
				{
					if (gc.sessionDataBig.fanTranslationsOn)
					{
						return fanStatusEffect[myName];
					}
					string result = "";
					string lang;
					if ((lang = language) != null)
					{
						switch (lang)
						{
							case "english":
								return GetRowStatusEffect(myName)._English;
							case "schinese":
								if (gc.chineseVersion)
								{
									myName = ChineseOnlyStatusEffect(myName);
								}
								result = GetRowStatusEffect(myName)._Chinese;
								break;
							case "german":
								result = GetRowStatusEffect(myName)._German;
								break;
							case "spanish":
								result = GetRowStatusEffect(myName)._Spanish;
								break;
							case "brazilian":
								result = GetRowStatusEffect(myName)._Brazilian;
								break;
							case "russian":
								result = GetRowStatusEffect(myName)._Russian;
								break;
							case "french":
								result = GetRowStatusEffect(myName)._French;
								break;
							case "koreana":
								result = GetRowStatusEffect(myName)._Korean;
								break;
						}
					}
					if (result == "")
					{
						result = GetRowStatusEffect(myName)._English;
					}
					return result;
				}
				catch
				{
					break;
				}
			case "Interface":
				try
				{
					if (gc.sessionDataBig.fanTranslationsOn)
					{
						return fanInterface[myName];
					}
					string result = "";
					string lang;
					if ((lang = language) != null)
					{
						switch (lang)
						{
							case "english":
								return GetRowInterface(myName)._English;
							case "schinese":
								if (gc.chineseVersion)
								{
									myName = ChineseOnlyInterface(myName);
								}
								result = GetRowInterface(myName)._Chinese;
								break;
							case "german":
								result = GetRowInterface(myName)._German;
								break;
							case "spanish":
								result = GetRowInterface(myName)._Spanish;
								break;
							case "brazilian":
								result = GetRowInterface(myName)._Brazilian;
								break;
							case "russian":
								result = GetRowInterface(myName)._Russian;
								break;
							case "french":
								result = GetRowInterface(myName)._French;
								break;
							case "koreana":
								result = GetRowInterface(myName)._Korean;
								break;
						}
					}
					if (result == "")
					{
						result = GetRowInterface(myName)._English;
					}
					return result;
				}
				catch
				{
					break;
				}
			case "Dialogue":
				try
				{
					if (gc.sessionDataBig.fanTranslationsOn)
					{
						return fanDialogue[myName];
					}
					string result = "";
					string lang;
					if ((lang = language) != null)
					{
						switch (lang)
						{
							case "english":
								return GetRowDialogue(myName)._English;
							// Dialogue and Unlock have no Chinese-only redirect, unlike the other
							// six categories.
							case "schinese":
								result = GetRowDialogue(myName)._Chinese;
								break;
							case "german":
								result = GetRowDialogue(myName)._German;
								break;
							case "spanish":
								result = GetRowDialogue(myName)._Spanish;
								break;
							case "brazilian":
								result = GetRowDialogue(myName)._Brazilian;
								break;
							case "russian":
								result = GetRowDialogue(myName)._Russian;
								break;
							case "french":
								result = GetRowDialogue(myName)._French;
								break;
							case "koreana":
								result = GetRowDialogue(myName)._Korean;
								break;
						}
					}
					if (result == "")
					{
						result = GetRowDialogue(myName)._English;
					}
					return result;
				}
				catch
				{
					// Dialogue failures return the fixed E_NoDialog instead of the key-based error
					// string.
					return "E_NoDialog";
				}
			case "Description":
				try
				{
					if (gc.sessionDataBig.fanTranslationsOn)
					{
						return fanDescription[myName];
					}
					string result = "";
					string lang;
					if ((lang = language) != null)
					{
						switch (lang)
						{
							case "english":
								return GetRowDescription(myName)._English;
							case "schinese":
								if (gc.chineseVersion)
								{
									myName = ChineseOnlyDescription(myName);
								}
								result = GetRowDescription(myName)._Chinese;
								break;
							case "german":
								result = GetRowDescription(myName)._German;
								break;
							case "spanish":
								result = GetRowDescription(myName)._Spanish;
								break;
							case "brazilian":
								result = GetRowDescription(myName)._Brazilian;
								break;
							case "russian":
								result = GetRowDescription(myName)._Russian;
								break;
							case "french":
								result = GetRowDescription(myName)._French;
								break;
							case "koreana":
								result = GetRowDescription(myName)._Korean;
								break;
						}
					}
					if (result == "")
					{
						result = GetRowDescription(myName)._English;
					}
					return result;
				}
				catch
				{
					break;
				}
			case "Unlock":
				try
				{
					if (gc.sessionDataBig.fanTranslationsOn)
					{
						return fanUnlock[myName];
					}
					string result = "";
					string lang;
					if ((lang = language) != null)
					{
						switch (lang)
						{
							case "english":
								return GetRowUnlock(myName)._English;
							case "schinese":
								result = GetRowUnlock(myName)._Chinese;
								break;
							case "german":
								result = GetRowUnlock(myName)._German;
								break;
							case "spanish":
								result = GetRowUnlock(myName)._Spanish;
								break;
							case "brazilian":
								result = GetRowUnlock(myName)._Brazilian;
								break;
							case "russian":
								result = GetRowUnlock(myName)._Russian;
								break;
							case "french":
								result = GetRowUnlock(myName)._French;
								break;
							case "koreana":
								result = GetRowUnlock(myName)._Korean;
								break;
						}
					}
					if (result == "")
					{
						result = GetRowUnlock(myName)._English;
					}
					return result;
				}
				catch
				{
					break;
				}
		}
		// Reached by every caught failure outside Dialogue and by a type not in the switch. For
		// example, GetName("Foo", "Agent") with no Foo row returns E_Foo.
		return "E_" + myName;
	}

	// These entities have different names for Chinese
	public string ChineseOnlyAgent(string myName)
	{
		// Appends the suffix only on exact, case-sensitive matches. The suffixed name must itself
		// exist in rowIds, or the lookup in GetName fails.
		if (myName == "Slave" || myName == "FormerSlave" || myName == "Slavemaster" || myName == "Cop" || myName == "Cop2" || myName == "Cannibal" || myName == "Zombie" || myName == "Gangbanger" || myName == "GangbangerB" || myName == "DrugDealer")
		{
			return myName + "_Chinese";
		}
		return myName;
	}

	public string ChineseOnlyObject(string myName)
	{
		if (myName == "PoliceBox" || myName == "DrugDen" || myName == "PoliceStation" || myName == "Prison")
		{
			return myName + "_Chinese";
		}
		return myName;
	}

	public string ChineseOnlyItem(string myName)
	{
		if (myName == "PoliceBaton" || myName == "SlaveHelmet" || myName == "SlaveHelmetRemote" || myName == "Cocaine" || myName == "Cigarettes" || myName == "Syringe" || myName == "Steroids" || myName == "CigaretteLighter" || myName == "Cannibalize" || myName == "Enslave" || myName == "ZombieSpit")
		{
			return myName + "_Chinese";
		}
		return myName;
	}

	public string ChineseOnlyStatusEffect(string myName)
	{
		if (myName == "FleshFeast" || myName == "FleshFeast2" || myName == "Zombify" || myName == "Bloodlust" || myName == "Bloodlust2" || myName == "Addict" || myName == "Withdrawal" || myName == "Nicotine" || myName == "AboveTheLaw" || myName == "CannibalizeRestoresHealth")
		{
			return myName + "_Chinese";
		}
		return myName;
	}

	public string ChineseOnlyInterface(string myName)
	{
		if (myName == "LevelFeelingZombies_Name")
		{
			return myName + "_Chinese";
		}
		return myName;
	}

	public string ChineseOnlyDescription(string myName)
	{
		if (myName == "Slavemaster" || myName == "Cop" || myName == "Cannibal" || myName == "Zombie" || myName == "Gangbanger" || myName == "GangbangerB" || myName == "Businessman" || myName == "PoliceBaton" || myName == "Cocaine" || myName == "Steroids" || myName == "IdentifyWand" || myName == "Cannibalize" || myName == "Enslave" || myName == "ZombieSpit" || myName == "Zombify" || myName == "Addict" || myName == "Withdrawal" || myName == "Nicotine" || myName == "AboveTheLaw" || myName == "SlaveHelmet" || myName == "SlaveHelmetRemote" || myName == "LevelFeelingZombies1" || myName == "LevelFeelingZombies2" || myName == "FeelingGood" || myName == "CanBorrowMoney" || myName == "Handcuffs" || myName == "TheLaw")
		{
			return myName + "_Chinese";
		}
		return myName;
	}
}
