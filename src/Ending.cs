using System.Collections;
using UnityEngine;

/// <summary>
/// The end of a run at the mayor's podium. How the mayor fell is recorded as it happens; the
/// ending scene then plays in two parts with the players held still.
/// </summary>
public class Ending : MonoBehaviour
{
	public GameController gc;

	// 0 no ending, 1 first part, 2 second part, 3 done.
	public int endingState;

	public bool badEnding;

	public string mayorTurnover = "";

	public Agent endingAgent;

	public float secondsPerPart = 5f;

	private void Awake()
	{
		gc = GameController.gameController;
	}

	/// <summary>
	/// Records how the mayor was removed ("Arrested", "KnockedOut", "Dead", "Zombified",
	/// "DeadWithResurrect"). A mayor who will rise again does not count as gone.
	/// </summary>
	public void SetMayorTurnover(string myTurnover)
	{
		mayorTurnover = myTurnover;
		badEnding = myTurnover == "DeadWithResurrect";
		if (gc.multiplayerMode && !gc.serverPlayer && gc.playerAgent != null)
		{
			gc.playerAgent.objectMult.CallCmdSetMayorTurnover(myTurnover);
		}
	}

	public void StartCinematics(Agent agent)
	{
		enabled = true;
		endingAgent = agent;
		endingState = 1;
		gc.cinematic = true;
		if (gc.multiplayerMode && gc.serverPlayer)
		{
			gc.playerAgent.objectMult.CallRpcStartEndingCinematic();
		}
		HoldPlayers(true);
		StartCoroutine(PlayPart(1));
	}

	public void StartCinematics2(Agent agent)
	{
		enabled = true;
		endingAgent = agent;
		endingState = 2;
		if (gc.multiplayerMode && gc.serverPlayer)
		{
			gc.playerAgent.objectMult.CallRpcStartEndingCinematic2();
		}
		StartCoroutine(PlayPart(2));
	}

	private IEnumerator PlayPart(int part)
	{
		if (endingAgent != null)
		{
			endingAgent.SayDialogue("Ending" + part.ToString() + mayorTurnover);
		}
		yield return new WaitForSeconds(secondsPerPart);
		if (part == 1)
		{
			if (gc.serverPlayer)
			{
				StartCinematics2(endingAgent);
			}
		}
		else
		{
			endingState = 3;
			gc.cinematic = false;
			HoldPlayers(false);
		}
	}

	private void HoldPlayers(bool hold)
	{
		for (int i = 0; i < 4; i++)
		{
			gc.playerControl.SetCantPressGameplayButtons("Ending", hold ? 1 : 0, i);
		}
	}
}
