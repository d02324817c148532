using UnityEngine;

/// <summary>
/// What one agent (the owner of the Relationships list holding this entry) thinks of another
/// agent: the attitude as text ("Aligned", "Loyal", "Friendly", "Submissive", "Neutral",
/// "Annoyed", "Hateful") and as relStatus, the hate and strikes that move it, and the sight
/// flags the brain keeps up to date.
/// </summary>
public class Relationship
{
	public Agent agent;

	public string relType = "Neutral";

	public relStatus relTypeCode = relStatus.Neutral;

	public string initialRelType = "Neutral";

	public float relHate;

	public int relStrikes;

	public bool secretHate;

	public bool mechHate;

	public bool hasLOS;

	public bool hasLOS360;

	public bool checkedLOS;

	public bool didAnger;

	public bool didHostile;

	public bool didCologne;

	public bool sawUnderBox;

	public bool justWentHostileLOS;

	public bool saidStrike1;

	public bool saidStrike2;

	public bool canBeSetBack = true;

	public Vector3 lastSawPosition;

	public string relBeforeRage = "";

	public relStatus relBeforeRageCode = relStatus.Neutral;

	public float relHateBeforeRage;

	public string relBeforeRageOtherAgent = "";

	public relStatus relBeforeRageOtherAgentCode = relStatus.Neutral;

	// The attitude Relationships.SetupRelationshipOriginal last gave this entry (null before it
	// ran), so a later setup pass leaves attitudes set some other way alone.
	internal string setupRelType;

	public void SetRelType(string newRel)
	{
		this.relType = newRel;
		this.relTypeCode = Relationship.GetRelStatus(newRel);
	}

	public void SetInitialRelType(string newRel)
	{
		this.initialRelType = newRel;
	}

	/// <summary>
	/// True when the other agent was in sight (forward cone or all around) at the last sight check.
	/// </summary>
	public bool HasLOS()
	{
		return this.hasLOS || this.hasLOS360;
	}

	public static relStatus GetRelStatus(string rel)
	{
		switch (rel)
		{
			case "Aligned":
				return relStatus.Aligned;
			case "Loyal":
				return relStatus.Loyal;
			case "Friendly":
				return relStatus.Friendly;
			case "Submissive":
				return relStatus.Submissive;
			case "Annoyed":
				return relStatus.Annoyed;
			case "Hateful":
			case "Hostile":
				return relStatus.Hostile;
			default:
				return relStatus.Neutral;
		}
	}
}
