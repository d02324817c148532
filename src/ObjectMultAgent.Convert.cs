using System.Collections.Generic;

/// <summary>
/// The name-to-number codes of ObjectMultAgent's networked values: colours, headpieces, security types, level
/// feelings and types, special abilities travel as small ints. Each table starts with the names the game uses; a
/// name met for the first time is added at the end, so every name keeps one code for the whole run.
/// </summary>
public partial class ObjectMultAgent
{
	private static readonly List<string> colorNames = new List<string> { "", "White", "Black", "Brown", "Blonde", "Red", "Blue", "Green", "Yellow", "Pink", "Purple", "Orange", "Grey", "Gray" };
	private static readonly List<string> armorHeadNames = new List<string> { "", "MayorHat", "Cop2Hat", "GasMask", "SlaveHelmet" };
	private static readonly List<string> securityTypeNames = new List<string> { "", "Normal", "Weapons", "ID", "Laptop", "MayorTrigger" };
	private static readonly List<string> levelFeelingNames = new List<string> { "", "HarmAtIntervals", "Lockdown" };
	private static readonly List<string> levelTypeNames = new List<string> { "Normal", "HomeBase", "Tutorial", "Attract" };
	private static readonly List<string> specialAbilityNames = new List<string> { "", "Bite", "Cannibalize", "Charge", "ChloroformHankie", "Enslave", "Handcuffs", "InvisibleLimitedItem", "Lunge", "Possess", "PowerSap", "ProtectiveShell", "StealingGlove", "WaterCannon", "LaserGun", "Toss", "WerewolfTransform", "MechTransform", "MindControl" };

	private static int NameToInt(List<string> table, string name)
	{
		if (name == null)
		{
			name = "";
		}
		int index = table.IndexOf(name);
		if (index == -1)
		{
			table.Add(name);
			index = table.Count - 1;
		}
		return index;
	}

	private static string IntToName(List<string> table, int code)
	{
		if (code < 0 || code >= table.Count)
		{
			return "";
		}
		return table[code];
	}

	public int convertColorToInt(string colorName)
	{
		return NameToInt(colorNames, colorName);
	}

	public int convertArmorHeadToInt(string armorHeadName)
	{
		return NameToInt(armorHeadNames, armorHeadName);
	}

	public int convertSecurityTypeToInt(string securityTypeName)
	{
		return NameToInt(securityTypeNames, securityTypeName);
	}

	public string convertIntToSecurityType(int securityTypeNum)
	{
		return IntToName(securityTypeNames, securityTypeNum);
	}

	public int convertLevelFeelingToInt(string levelFeelingName)
	{
		return NameToInt(levelFeelingNames, levelFeelingName);
	}

	public int convertLevelTypeToInt(string levelTypeName)
	{
		return NameToInt(levelTypeNames, levelTypeName);
	}

	public int convertSpecialAbilityToInt(string specialAbilityName)
	{
		return NameToInt(specialAbilityNames, specialAbilityName);
	}
}
