// Stand-in for UNET's hook into Unity's player loop: once a frame the clients get their due events and a server
// scene change that has loaded is finished; EngineHost.Reset forgets every server, client and match.
using System.Runtime.CompilerServices;
using UnityEngine.Networking.Match;

namespace UnityEngine.Networking
{
	internal static class NetworkLoop
	{
		[ModuleInitializer]
		internal static void HookIntoFrameLoop()
		{
			EngineHost.endOfFrame += Tick;
			EngineHost.resetting += ForgetAll;
		}

		static void Tick()
		{
			NetworkClient.UpdateClients();
			NetworkManager.UpdateScene();
		}

		/// <summary>EngineHost.Reset: no server, no client, no matches, no manager; handler registrations stay (they come from static constructors).</summary>
		static void ForgetAll()
		{
			NetworkServer.Shutdown();
			NetworkServer.ResetIds();
			NetworkClient.ShutdownAll();
			NetworkManager.ForgetAll();
			NetworkMatch.ForgetAll();
			Utility.ForgetAll();
		}
	}
}
