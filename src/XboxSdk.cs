using System.Collections.Generic;

/// <summary>
/// The signed-in Xbox user as GDKFunctions knows it.
/// </summary>
public class XboxSdk
{
	public string myGamerTag = "";

	public ulong userID;

	public List<ulong> mutedUsers = new List<ulong>();

	public List<ulong> blockedUsers = new List<ulong>();
}
