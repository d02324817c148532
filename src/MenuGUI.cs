/*
 * Localizes the main menu's titles, credits and follow-button labels, and runs web checks for new
 * builds and the latest devlog, showing the results in call-to-action panels. SetupMenuText starts
 * a coroutine on gc that applies SetupMenuText2 twice, one frame apart. Start either fetches
 * dev-build and devlog info or redisplays results already cached in gc.sessionDataBig, so later
 * runs reuse stored values instead of fetching again. GetNewBuild records checkedNewBuild, which
 * decides whether DisplayLatestDevlog may show the devlog button; DisplayNewBuild hides that
 * button. SetInstructionText switches hint lines and button sprites between keyboard and gamepad
 * layouts.
 */
using System;
using System.Collections;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuGUI : MonoBehaviour
{
	/// <summary>
	/// The coroutine is started on gc rather than on this component, so it runs under gc's lifetime
	/// and not this menu object's.
	/// </summary>
	public void SetupMenuText()
	{
		this.gc.StartCoroutine(this.SetTextLate());
	}

	public void SetupMenuText2()
	{
		// Demo mode skips these panel titles and prompts; the settings titles below are still set.
		if (!this.gc.demoMode)
		{
			// Panel titles are wrapped in dashes, so a name that resolves to "Play" is shown as "-
			// Play -".
			this.gameStartMenu.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("GameStartMenu", "Interface") + " -";
			this.dailyRunScreen.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("DailyRun", "Interface") + " -";
			this.creditsMenu.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("CreditsMenu", "Interface") + " -";
			this.customContentMenu.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("CustomContentMenu", "Interface") + " -";
			this.campaignMenu.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("CampaignMenu", "Interface") + " -";
			this.chunkPackMenu.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("ChunkPackMenu", "Interface") + " -";
			this.multiplayerMenu.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("MultiplayerMenu", "Interface") + " -";
			this.multiplayerHost.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("MultiplayerHost", "Interface") + " -";
			this.multiplayerJoin.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("MultiplayerJoin", "Interface") + " -";
			this.multiplayerLAN.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("MultiplayerLAN", "Interface") + " -";
			this.multiplayerSettings.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("MultiplayerSettings", "Interface") + " -";
			this.firstSaveNotification.transform.Find("Text1").GetComponent<Text>().text = this.gc.nameDB.GetName("FirstSaveNotification", "Interface");
			this.firstControllerSelect.transform.Find("Text1").GetComponent<Text>().text = this.gc.nameDB.GetName("FirstControllerSelect", "Interface");
			this.firstLanguageSelect.transform.Find("Text1").GetComponent<Text>().text = this.gc.nameDB.GetName("FirstLanguageSelect", "Interface");
			this.soundtrackButton.transform.Find("Text").GetComponent<Text>().text = this.gc.nameDB.GetName("GetSoundtrack", "Interface");
			this.pressInteractConsole.transform.Find("PressInteractConsoleText").GetComponent<Text>().text = this.gc.nameDB.GetName("StatsInstr1", "Interface");
			this.controlSetup.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("ControlSetup", "Interface") + " -";
		}
		// Settings titles are set in every mode, demo included, because they sit outside the demo
		// check.
		this.settings.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("Settings", "Interface") + " -";
		this.settingsGraphics.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("Graphics", "Interface") + " -";
		this.settingsAudio.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("Audio", "Interface") + " -";
		this.settingsGameplay.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("Gameplay", "Interface") + " -";
		this.settingsLanguages.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("Languages", "Interface") + " -";
		this.settingsTwitch.transform.Find("TitleText").GetComponent<Text>().text = "- " + this.gc.nameDB.GetName("Twitch", "Interface") + " -";
		// Any non-empty language other than english moves the credits titles to altFont. The next
		// block runs afterwards and can replace this with aansaFont.
		if (this.gc.sessionDataBig.gameLanguage != "english" && this.gc.sessionDataBig.gameLanguage != "")
		{
			this.creditsTitle2.GetComponent<Text>().font = this.gc.altFont;
			this.creditsTitle3.GetComponent<Text>().font = this.gc.altFont;
			this.creditsTitle4.GetComponent<Text>().font = this.gc.altFont;
			this.creditsTitle5.GetComponent<Text>().font = this.gc.altFont;
			this.creditsTitle6.GetComponent<Text>().font = this.gc.altFont;
		}
		// Because it runs after the altFont block, schinese, koreana or the
		// specialCharacterSizeFitting flag always end with aansaFont. Titles 2 to 5 are restacked
		// 120 units apart (y = -40, -160, -280, -400), all using creditsTitle2's x. Title 6 keeps
		// its position.
		if (this.gc.sessionDataBig.gameLanguage == "schinese" || this.gc.sessionDataBig.gameLanguage == "koreana" || this.gc.sessionDataBig.specialCharacterSizeFitting)
		{
			this.creditsTitle2.GetComponent<Text>().font = this.gc.aansaFont;
			this.creditsTitle3.GetComponent<Text>().font = this.gc.aansaFont;
			this.creditsTitle4.GetComponent<Text>().font = this.gc.aansaFont;
			this.creditsTitle5.GetComponent<Text>().font = this.gc.aansaFont;
			this.creditsTitle6.GetComponent<Text>().font = this.gc.aansaFont;
			this.creditsTitle2.transform.localPosition = new Vector2(this.creditsTitle2.transform.localPosition.x, -40f);
			this.creditsTitle3.transform.localPosition = new Vector2(this.creditsTitle2.transform.localPosition.x, -160f);
			this.creditsTitle4.transform.localPosition = new Vector2(this.creditsTitle2.transform.localPosition.x, -280f);
			this.creditsTitle5.transform.localPosition = new Vector2(this.creditsTitle2.transform.localPosition.x, -400f);
			// In the chineseVersion texts each name has no orange second line; the console and
			// non-console branches set identical strings.
			if (this.gc.chineseVersion)
			{
				if (this.gc.consoleVersion)
				{
					this.creditsTitle2.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("GameDevelopment", "Interface") + "</color>\n\nAlex Rivera";
					this.creditsTitle3.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("MusicAndSoundDesign", "Interface") + "</color>\n\nSam Holt";
					this.creditsTitle4.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("EnvironmentalArt", "Interface") + "</color>\n\nJordan Price";
					this.creditsTitle5.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("ConsoleDevelopment", "Interface") + "</color>\n\nPortHouse Studio";
					this.creditsTitle6.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("PublishedBy", "Interface") + "</color>";
				}
				else
				{
					this.creditsTitle2.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("GameDevelopment", "Interface") + "</color>\n\nAlex Rivera";
					this.creditsTitle3.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("MusicAndSoundDesign", "Interface") + "</color>\n\nSam Holt";
					this.creditsTitle4.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("EnvironmentalArt", "Interface") + "</color>\n\nJordan Price";
					this.creditsTitle5.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("ConsoleDevelopment", "Interface") + "</color>\n\nPortHouse Studio";
					this.creditsTitle6.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("PublishedBy", "Interface") + "</color>";
				}
			}
			else if (this.gc.consoleVersion)
			{
				// In this layout, \n\n leaves a blank line between heading and name, where the
				// default layout uses a single newline.
				this.creditsTitle2.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("GameDevelopment", "Interface") + "</color>\n\nAlex Rivera\n<color=orange>@arivera_dev</color>";
				this.creditsTitle3.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("MusicAndSoundDesign", "Interface") + "</color>\n\nSam Holt\n<color=orange>holt-audio.example</color>";
				this.creditsTitle4.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("EnvironmentalArt", "Interface") + "</color>\n\nJordan Price\n<color=orange>@jprice_art</color>";
				this.creditsTitle5.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("ConsoleDevelopment", "Interface") + "</color>\n\nPortHouse Studio";
				this.creditsTitle6.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("PublishedBy", "Interface") + "</color>";
			}
			else
			{
				this.creditsTitle2.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("GameDevelopment", "Interface") + "</color>\n\nAlex Rivera\n<color=orange>@arivera_dev</color>";
				this.creditsTitle3.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("MusicAndSoundDesign", "Interface") + "</color>\n\nSam Holt\n<color=orange>holt-audio.example</color>";
				this.creditsTitle4.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("EnvironmentalArt", "Interface") + "</color>\n\nJordan Price\n<color=orange>@jprice_art</color>";
				this.creditsTitle5.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("ConsoleDevelopment", "Interface") + "</color>\n\nPortHouse Studio";
				this.creditsTitle6.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("PublishedBy", "Interface") + "</color>";
			}
		}
		else if (!this.gc.demoMode)
		{
			this.creditsTitle2.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("GameDevelopment", "Interface") + "</color>\nAlex Rivera\n<color=orange>@arivera_dev</color>";
			this.creditsTitle3.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("MusicAndSoundDesign", "Interface") + "</color>\nSam Holt\n<color=orange>holt-audio.example</color>";
			this.creditsTitle4.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("EnvironmentalArt", "Interface") + "</color>\nJordan Price\n<color=orange>@jprice_art</color>";
			this.creditsTitle5.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("ConsoleDevelopment", "Interface") + "</color>\nPortHouse Studio";
			this.creditsTitle6.GetComponent<Text>().text = "<color=yellow>" + this.gc.nameDB.GetName("PublishedBy", "Interface") + "</color>";
		}
		// The three labels are reached by the path FollowButtons/<button>/Text under this object.
		// If any child is missing, Find returns null and the chained call throws.
		Text component = base.transform.Find("FollowButtons").transform.Find("SequelBannerButton").transform.Find("Text").GetComponent<Text>();
		component.text = "Wishlist!";
		Text component2 = base.transform.Find("FollowButtons").transform.Find("SurveyButton").transform.Find("Text").GetComponent<Text>();
		component2.text = "SOR2 Survey";
		Text component3 = base.transform.Find("FollowButtons").transform.Find("NewsletterButton").transform.Find("Text").GetComponent<Text>();
		component3.text = "Newsletter";
		// Every matched case returns, so the fallback at the end runs only for a null or unlisted
		// language. For example, "italian" gets the English labels.
		string gameLanguage = this.gc.sessionDataBig.gameLanguage;
		if (gameLanguage != null)
		{
			switch (gameLanguage)
			{
			case "english":
				component.text = "Wishlist!";
				component2.text = "Survey";
				component3.text = "Newsletter";
				return;
			case "schinese":
				component.text = "添加至您的愿望单";
				component2.text = "察勘";
				component3.text = "通讯";
				return;
			case "german":
				component.text = "+ Wunschliste!";
				component2.text = "Umfrage";
				component3.text = "Newsletter";
				return;
			case "spanish":
				component.text = "¡Añadir a tu lista de deseados!";
				component2.text = "Encuesta";
				component3.text = "Boletin informativo";
				return;
			case "brazilian":
				component.text = "+ Lista de desejos!";
				component2.text = "Enquete";
				component3.text = "Boletim de Notícias";
				return;
			case "russian":
				component.text = "В желаемое!";
				component2.text = "Опрос";
				component3.text = "Новостная рассылка";
				return;
			case "french":
				component.text = "Ajouter à la liste de souhaits!";
				component2.text = "Enquête";
				component3.text = "Bulletin";
				return;
			case "koreana":
				component.text = "찜하기";
				component2.text = "조사";
				component3.text = "뉴스 레터";
				return;
			}
		}
		component.text = "Wishlist!";
		component2.text = "Survey";
		component3.text = "Newsletter";
	}

	/// <summary>
	/// Applies all text now and again after one frame, so these values overwrite anything other
	/// code wrote to the same labels in between.
	/// </summary>
	private IEnumerator SetTextLate()
	{
		this.SetupMenuText2();
		yield return null;
		this.SetupMenuText2();
		yield break;
	}

	private void Start()
	{
		// checkedNewBuildBeta works as a three-state cache: "" means not yet checked, "xx" means
		// checked with nothing newer, and any other value is the fetched dev build text. Only
		// non-demo, free, non-console builds fetch; the other cases redisplay what is stored.
		if (!this.gc.demoMode && this.gc.freeVersion && this.gc.sessionDataBig.checkedNewBuildBeta == "" && !this.gc.consoleVersion)
		{
			base.StartCoroutine(this.GetNewBuildBeta());
		}
		else if (this.gc.sessionDataBig.checkedNewBuildBeta == "xx")
		{
			this.DisplayNoNewBuildBeta();
		}
		else if (this.gc.sessionDataBig.checkedNewBuildBeta != "")
		{
			this.DisplayNewBuildBeta();
		}
		// The devlog is fetched only for paid, non-demo builds not on console, UWP or GDK, and
		// only while nothing is cached. A cached string from an earlier run is redisplayed
		// instead.
		if (!this.gc.demoMode && !this.gc.freeVersion && this.gc.sessionDataBig.latestDevlog == "" && !this.gc.consoleVersion && !this.gc.usingUWP && !this.gc.usingUWPFake && !this.gc.usingGDK)
		{
			base.StartCoroutine(this.GetLatestDevlog());
		}
		else if (this.gc.sessionDataBig.latestDevlog != "")
		{
			this.DisplayLatestDevlog();
		}
		// For the free version the stable-build text is blanked, because DisplayNoNewBuild clears
		// the CTA text when freeVersion is set.
		if (this.gc.freeVersion)
		{
			this.DisplayNoNewBuild();
		}
		// Registers the Steamworks callback for a dismissed gamepad text input. The field keeps
		// the callback object referenced so it can still be dispatched later.
		if (this.gc.sessionDataBig.usingSteam && !this.gc.usingUWP && !this.gc.usingGDK)
		{
			this.gamepadTextInputDismissed = Callback<GamepadTextInputDismissed_t>.Create(new Callback<GamepadTextInputDismissed_t>.DispatchDelegate(this.OnGamepadTextInputDismissed));
		}
	}

	/// <summary>
	/// Waits one frame so PressedStartGame(1) runs after the current frame's startup work.
	/// </summary>
	private IEnumerator StartDemoInitial()
	{
		yield return null;
		this.PressedStartGame(1);
		yield break;
	}

	/// <summary>
	/// Compares the fetched text with gc.version and records checkedNewBuild as 1 (current) or 2
	/// (newer exists). On a request error, checkedNewBuild is left unchanged.
	/// </summary>
	private IEnumerator GetNewBuild()
	{
		Text ctaText = this.websiteCTA.transform.Find("CTAtext").GetComponent<Text>();
		ctaText.text = "Checking for new versions...";
		WWW www = new WWW("http://game-site.example/currentBuild.html");
		new WWW("http://game-site.example/currentBuildBeta.html");
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.Log(www.error);
			ctaText.text = "Error retrieving version info";
		}
		else if (!this.gc.betaBranch && www.text == this.gc.version)
		{
			this.DisplayNoNewBuild();
			this.gc.sessionDataBig.checkedNewBuild = 1;
		}
		else if (this.gc.betaBranch && this.gc.version.Contains(www.text))
		{
			this.DisplayNoNewBuild();
			this.gc.sessionDataBig.checkedNewBuild = 1;
		}
		else
		{
			this.DisplayNewBuild();
			this.gc.sessionDataBig.checkedNewBuild = 2;
		}
		yield break;
	}

	/// <summary>
	/// Only a beta-branch build whose version equals the fetched text counts as having no new dev
	/// build. Every other successful fetch is cached and shown, e.g. "0.9.3" is displayed as
	/// "Current Dev Build:\n0.9.3". On error the cache stays "", so the next Start fetches again.
	/// </summary>
	private IEnumerator GetNewBuildBeta()
	{
		Text ctaText = this.websiteCTABeta.transform.Find("CTAtext").GetComponent<Text>();
		ctaText.text = "Checking for new dev builds...";
		WWW www = new WWW("http://game-site.example/currentBuildBeta.html");
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.Log(www.error);
			ctaText.text = "Error retrieving dev build info";
		}
		else if (this.gc.betaBranch && www.text == this.gc.version)
		{
			this.DisplayNoNewBuildBeta();
			this.gc.sessionDataBig.checkedNewBuildBeta = "xx";
		}
		else
		{
			// The value is cached before DisplayNewBuildBeta runs because that method reads it
			// from sessionDataBig rather than taking a parameter.
			this.gc.sessionDataBig.checkedNewBuildBeta = www.text;
			this.DisplayNewBuildBeta();
		}
		yield break;
	}

	/// <summary>
	/// The free version gets empty text. Otherwise the message depends on betaBranch, since beta
	/// users are told only about stable versions here.
	/// </summary>
	public void DisplayNoNewBuild()
	{
		if (this.gc.freeVersion)
		{
			this.websiteCTA.transform.Find("CTAtext").GetComponent<Text>().text = "";
			return;
		}
		if (!this.gc.betaBranch)
		{
			this.websiteCTA.transform.Find("CTAtext").GetComponent<Text>().text = "Your version is up-to-date";
			return;
		}
		this.websiteCTA.transform.Find("CTAtext").GetComponent<Text>().text = "No new stable versions available";
	}

	/// <summary>
	/// Besides the message, this shows the download button and hides the devlog button, so a
	/// new-build notice takes the devlog's place.
	/// </summary>
	public void DisplayNewBuild()
	{
		if (!this.gc.betaBranch)
		{
			this.websiteCTA.transform.Find("CTAtext").GetComponent<Text>().text = "New version available!";
		}
		else
		{
			this.websiteCTA.transform.Find("CTAtext").GetComponent<Text>().text = "New stable version available!";
		}
		this.websiteCTA.transform.Find("DownloadButton").gameObject.SetActive(true);
		this.latestDevlogButton.gameObject.SetActive(false);
	}

	public void DisplayNoNewBuildBeta()
	{
		this.websiteCTABeta.transform.Find("CTAtext").GetComponent<Text>().text = "No new dev builds available";
	}

	public void DisplayNewBuildBeta()
	{
		this.websiteCTABeta.transform.Find("CTAtext").GetComponent<Text>().text = "Current Dev Build:\n" + this.gc.sessionDataBig.checkedNewBuildBeta;
		this.websiteCTABeta.transform.Find("DownloadBetaButton").gameObject.SetActive(true);
	}

	/// <summary>
	/// A response counts as valid only if it contains '*'. Every '*' is removed, so "*v12*" is
	/// stored as "v12". Errors and responses without '*' are ignored and latestDevlog stays "", so
	/// the next Start fetches again.
	/// </summary>
	private IEnumerator GetLatestDevlog()
	{
		WWW www = new WWW("http://game-site.example/currentDevlog.html");
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.Log(www.error);
		}
		else if (www.text.Contains("*"))
		{
			string str = "";
			// The string is built one character at a time. This is fine for short responses but
			// does grow a new string for each kept character.
			foreach (char c in www.text)
			{
				if (c != '*')
				{
					str += c.ToString();
				}
			}
			this.gc.sessionDataBig.latestDevlog = str;
			this.DisplayLatestDevlog();
		}
		yield break;
	}

	/// <summary>
	/// The button is not shown when checkedNewBuild is 2. Combined with DisplayNewBuild hiding it,
	/// the new-build notice takes priority whichever of the two runs last.
	/// </summary>
	public void DisplayLatestDevlog()
	{
		if (this.gc.sessionDataBig.checkedNewBuild != 2)
		{
			this.latestDevlogButton.gameObject.SetActive(true);
			this.latestDevlogButton.transform.Find("Text").GetComponent<Text>().text = "Devlog Updated " + this.gc.sessionDataBig.latestDevlog;
		}
	}

	/// <summary>
	/// Button sprites are assigned in both branches; they are simply hidden for keyboard.
	/// </summary>
	public void SetInstructionText()
	{
		this.mainInstructionTextImage1.sprite = this.gc.playerControl.buttonA;
		this.mainInstructionTextImage2.sprite = this.gc.playerControl.buttonB;
		// Keyboard uses two text lines with every icon and mainInstructionText hidden. Any other
		// controller type uses three lines.
		if (this.gc.playerAgent.controllerType == "Keyboard")
		{
			this.mainInstructionText1.text = this.gc.nameDB.GetName("MainMenuInstr1", "Interface");
			this.mainInstructionText2.text = this.gc.nameDB.GetName("MainMenuInstr2", "Interface");
			this.mainInstructionText3.text = "";
			this.mainInstructionTextImage1.gameObject.SetActive(false);
			this.mainInstructionTextImage2.gameObject.SetActive(false);
			this.mainInstructionTextImage3.gameObject.SetActive(false);
			this.mainInstructionText.gameObject.SetActive(false);
		}
		else
		{
			this.mainInstructionText.gameObject.SetActive(true);
			this.mainInstructionText1.text = this.gc.nameDB.GetName("MainMenuInstr3", "Interface");
			this.mainInstructionText2.text = this.gc.nameDB.GetName("MainMenuInstr4", "Interface");
			this.mainInstructionText3.text = this.gc.nameDB.GetName("MainMenuInstr5", "Interface");
			Vector3 localPosition = this.mainInstructionText1.rectTransform.localPosition;
			Vector3 localPosition2 = this.mainInstructionText2.rectTransform.localPosition;
			Vector3 localPosition3 = this.mainInstructionText3.rectTransform.localPosition;
			// Only x is forced to -100; y and z are taken from each line's current position so
			// vertical spacing is preserved.
			this.mainInstructionText1.rectTransform.localPosition = new Vector3(-100f, localPosition.y, localPosition.z);
			this.mainInstructionText2.rectTransform.localPosition = new Vector3(-100f, localPosition2.y, localPosition2.z);
			this.mainInstructionText3.rectTransform.localPosition = new Vector3(-100f, localPosition3.y, localPosition3.z);
			this.mainInstructionTextImage1.gameObject.SetActive(true);
			this.mainInstructionTextImage2.gameObject.SetActive(true);
			// The third line's text is set above but its Text and icon components are disabled
			// rather than deactivated, so the line keeps its content and is just not drawn.
			this.mainInstructionText3.enabled = false;
			this.mainInstructionTextImage3.enabled = false;
		}
	}
}
