using System.Collections.Generic;
using UnityEngine;

public partial class Relationships : MonoBehaviour
{
	public GameController gc;

	public Agent agent;

	// UpdateRelationships checks the default goal once, after loading; a CuriousObject agent then
	// keeps picking objects of interest.
	public bool checkedDefaultGoal;

	public bool defaultGoalCuriousObject;

	// GetTeamSize answers from the last count until this runs out.
	public float timeSinceLastTeamSizeCheck;

	private int lastTeamSize = 1;

	// Blocks a second AddStrikes from the same agent within one frame.
	public Agent cantAddStrikesAgent;

	public Coroutine recentMindControlAgentCoroutine;

	public Coroutine recentMindControlAgentInHoleCoroutine;

	// Objects in the agent's starting chunk a CuriousObject agent walks up to, and the time until
	// the next one is picked.
	private List<PlayfieldObject> interestList = new List<PlayfieldObject>();

	private float interestTime;

	private void Awake()
	{
		this.gc = GameController.gameController;
		this.agent = base.GetComponent<Agent>();
	}
}
