using UnityEngine;

/// <summary>
/// Short scripted scenes: the interface is hidden and the players cannot act while an agent
/// speaks its lines, one part every few seconds, until the scene ends or is skipped.
/// </summary>
public class Cinematics : MonoBehaviour
{
	public GameController gc;

	public bool didDoctorAfterTutorial;

	public int cinematicPart;

	public Agent cinematicPlayer;

	public Agent cinematicAgent;

	public string currentCinematic = "";

	public bool canSkip;

	public float partTime;

	public float secondsPerPart = 4f;

	public int numParts;

	private void Awake()
	{
		gc = GameController.gameController;
	}

	/// <summary>
	/// After the tutorial, the doctor in the home base explains what comes next.
	/// </summary>
	public void DoctorAfterTutorial(Agent doctor)
	{
		didDoctorAfterTutorial = true;
		gc.tutorialSeeDoctor = false;
		StartCinematic("DoctorAfterTutorial", gc.playerAgent, doctor, 3);
	}

	private void StartCinematic(string cinematicName, Agent player, Agent speaker, int parts)
	{
		currentCinematic = cinematicName;
		cinematicPlayer = player;
		cinematicAgent = speaker;
		numParts = parts;
		cinematicPart = 0;
		canSkip = true;
		gc.cinematic = true;
		HideInterface();
		for (int i = 0; i < gc.playerAgentList.Count; i++)
		{
			Agent agent = gc.playerAgentList[i];
			if (agent.localPlayer && agent.isPlayer >= 1 && agent.isPlayer <= 4)
			{
				gc.playerControl.SetCantPressGameplayButtons("Cinematics", 1, agent.isPlayer - 1);
			}
		}
		NextPart();
	}

	private void NextPart()
	{
		cinematicPart++;
		partTime = 0f;
		if (cinematicPart > numParts)
		{
			EndCinematic();
			return;
		}
		if (cinematicAgent != null)
		{
			cinematicAgent.SayDialogue(currentCinematic + cinematicPart.ToString());
		}
	}

	/// <summary>
	/// Advances the running scene; a press of the submit button skips to its end.
	/// </summary>
	public void CinematicsUpdate()
	{
		if (!gc.cinematic || currentCinematic == "")
		{
			return;
		}
		partTime += Time.deltaTime;
		if (canSkip && cinematicPlayer != null && gc.playerControl.pressButtonDown("UISubmit", cinematicPlayer))
		{
			EndCinematic();
			return;
		}
		if (partTime >= secondsPerPart)
		{
			NextPart();
		}
	}

	private void HideInterface()
	{
		SetInterfaceAlpha(0f);
	}

	/// <summary>
	/// Shows the player interfaces again.
	/// </summary>
	public void ShowInterface()
	{
		SetInterfaceAlpha(1f);
	}

	private void SetInterfaceAlpha(float alpha)
	{
		MainGUI[] mainGUIs = new MainGUI[] { gc.mainGUI, gc.mainGUI2, gc.mainGUI3, gc.mainGUI4 };
		for (int i = 0; i < mainGUIs.Length; i++)
		{
			if (mainGUIs[i] != null)
			{
				CanvasGroup canvasGroup = mainGUIs[i].GetComponent<CanvasGroup>();
				if (canvasGroup != null)
				{
					canvasGroup.alpha = alpha;
				}
			}
		}
	}

	public void EndCinematic()
	{
		gc.cinematic = false;
		ShowInterface();
		for (int i = 0; i < 4; i++)
		{
			gc.playerControl.SetCantPressGameplayButtons("Cinematics", 0, i);
		}
		if (cinematicAgent != null)
		{
			cinematicAgent.Say("", true);
		}
		currentCinematic = "";
		cinematicPart = 0;
		cinematicPlayer = null;
		cinematicAgent = null;
		canSkip = false;
	}
}
