using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The mouse pointer: the system pointer, or with the software-cursor setting an interface image
/// that follows the mouse.
/// </summary>
public class MouseCursorSet : MonoBehaviour
{
	public GameController gc;

	public Texture2D cursorTexture;

	public Vector2 cursorHotspot;

	public Image softwareCursor;

	public bool cursorVisible = true;

	private void Awake()
	{
		gc = GameController.gameController;
	}

	/// <summary>
	/// Switches between the system pointer and the software cursor after the setting changed.
	/// </summary>
	public void SetupCursors()
	{
		bool software = gc.sessionDataBig.softwareCursor;
		if (software)
		{
			Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
			Cursor.visible = false;
		}
		else
		{
			Cursor.SetCursor(cursorTexture, cursorHotspot, CursorMode.Auto);
			Cursor.visible = cursorVisible;
		}
		if (softwareCursor != null)
		{
			softwareCursor.gameObject.SetActive(software && cursorVisible);
		}
	}

	/// <summary>
	/// Moves the software cursor to the mouse, once per frame after everything else.
	/// </summary>
	public void LateUpdatMouseCursorSet()
	{
		if (softwareCursor == null)
		{
			return;
		}
		bool show = gc.sessionDataBig.softwareCursor && cursorVisible;
		if (softwareCursor.gameObject.activeSelf != show)
		{
			softwareCursor.gameObject.SetActive(show);
		}
		if (show)
		{
			softwareCursor.transform.position = Input.mousePosition;
		}
	}
}
