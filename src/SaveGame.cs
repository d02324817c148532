using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The saved run that a client restores when it rejoins a host. A client keeps no run data of its
/// own on this machine, so a restore finishes at once with what the host sends.
/// </summary>
public class SaveGame : MonoBehaviour
{
	public GameController gc;

	// Set while a saved run is being loaded into the session.
	public bool loadingSavedGame;

	private void Awake()
	{
		this.gc = GameController.gameController;
	}

	/// <summary>
	/// The client's part of a restore: its character data comes with the host's messages, so the
	/// wait for local data ends here.
	/// </summary>
	public void LoadClient3()
	{
		if (this.gc == null)
		{
			this.gc = GameController.gameController;
		}
		if (this.gc.clientRestoringCharacter)
		{
			this.gc.loadedClientData = true;
		}
	}
}
