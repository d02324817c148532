/*
 * Shows a localized loading label and fades it in, then loads MainGame in the background with
 * activation held. Once loading reaches 90 percent, it fades the label out and lets the scene
 * activate.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartScreen_PS4 : MonoBehaviour
{
	public CanvasGroup SplashCanvas;

	public CanvasGroup TextCanvas;

	public Text loadingText;

	public Font munroFont;

	public Font russianFont;

	private void Start()
	{
		string text = "";
		// Maps a language key to the label text, with Press for unknown keys. The russian, koreana
		// and schinese keys also swap the font, while other keys keep the assigned one.
		switch (text)
		{
		case "english":
			loadingText.text = "Loading...";
			break;
		case "schinese":
			loadingText.text = "正在登录中...";
			break;
		case "german":
			loadingText.text = "Lädt...";
			break;
		case "spanish":
			loadingText.text = "Cargando...";
			break;
		case "brazilian":
			loadingText.text = "Carregando…";
			break;
		case "russian":
			loadingText.text = "Загрузка…";
			break;
		case "french":
			loadingText.text = "Chargement...";
			break;
		case "koreana":
			loadingText.text = "불러오는 중...";
			break;
		default:
			loadingText.text = "Press";
			break;
		}
		if (text == "russian")
		{
			loadingText.font = russianFont;
		}
		else if (text == "koreana" || text == "schinese")
		{
			loadingText.font = munroFont;
		}
		StartCoroutine(LoadMainGame());
	}

	private IEnumerator LoadMainGame()
	{
		SplashCanvas.alpha = 0f;
		TextCanvas.alpha = 0f;
		while (TextCanvas.alpha < 1f)
		{
			if (TextCanvas.alpha < 1f)
			{
				TextCanvas.alpha += Time.fixedDeltaTime;
			}
			yield return null;
		}
		AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("MainGame");
		// Unity stops reporting progress at 0.9 while activation is held, which is why the check
		// below tests that value rather than waiting for isDone.
		asyncLoad.allowSceneActivation = false;
		while (!asyncLoad.isDone)
		{
			if (asyncLoad.progress >= 0.9f)
			{
				while (TextCanvas.alpha > 0f)
				{
					// Fades at twice the unscaled frame time, so the label goes from full alpha to
					// zero in about half a second.
					TextCanvas.alpha -= 2f * Time.unscaledDeltaTime;
					yield return null;
				}
				asyncLoad.allowSceneActivation = true;
			}
			yield return null;
		}
	}
}
