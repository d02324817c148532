using System;
using System.Collections.Generic;
using Steamworks;

/// <summary>
/// A character made in character creation (saved with BinaryFormatter under
/// CloudData/Characters/): name, description, stats (0..3), ability, traits, items, big quest
/// (stored without "_BQ") and appearance. Chunks, campaigns and the session carry copies.
/// </summary>
[Serializable]
public class SaveCharacterData
{
	public string characterName = "";

	public string description = "";

	public int slotNumber;

	public int endurance;

	public int speed;

	public int strength;

	public int accuracy;

	public string specialAbility = "";

	public List<string> traits = new List<string>();

	public List<string> items = new List<string>();

	public string bigQuest = "";

	// Appearance: the option names chosen in character creation.
	public string bodyType = "";

	public string bodyColorName = "";

	public string hairType = "";

	public string hairColorName = "";

	public string facialHairType = "";

	public string skinColorName = "";

	public string legsColorName = "";

	public string eyesType = "";

	public string eyesColorName = "";

	public string startingHeadPiece = "";

	// Set when the character costs more points than character creation allows.
	public bool exceededPoints;

	public PublishedFileId_t publishedFileID = PublishedFileId_t.Invalid;

	public int versionNum;
}
