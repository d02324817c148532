// Stand-in for GOG Galaxy's listener classes: a Global*Listener is registered while it lives (until Dispose) and called back from GalaxyInstance.ProcessData().
using System;

namespace Galaxy.Api
{
	public abstract partial class IAuthListener : IDisposable
	{
		/// <summary>
		/// Only two failure reasons are defined in this stub, while the SDK's enum also names
		/// others, such as a connection failure or a missing license.
		/// </summary>
		public enum FailureReason
		{
			FAILURE_REASON_UNDEFINED = 0,
			FAILURE_REASON_EXTERNAL_SERVICE_FAILURE = 1,
		}

		public abstract void OnAuthSuccess();

		public abstract void OnAuthFailure(FailureReason failureReason);

		public abstract void OnAuthLost();

		public abstract void Dispose();
	}

	public abstract partial class GlobalAuthListener : IAuthListener
	{
		protected GlobalAuthListener()
		{
			GalaxyInstance.Register(this);
		}

		public override void Dispose()
		{
			GalaxyInstance.Unregister(this);
		}
	}

	public abstract partial class IUserStatsAndAchievementsRetrieveListener : IDisposable
	{
		public enum FailureReason
		{
			FAILURE_REASON_UNDEFINED = 0,
		}

		public abstract void OnUserStatsAndAchievementsRetrieveSuccess(GalaxyID userID);

		public abstract void OnUserStatsAndAchievementsRetrieveFailure(GalaxyID userID, FailureReason failureReason);

		public abstract void Dispose();
	}

	public abstract partial class GlobalUserStatsAndAchievementsRetrieveListener : IUserStatsAndAchievementsRetrieveListener
	{
		protected GlobalUserStatsAndAchievementsRetrieveListener()
		{
			GalaxyInstance.Register(this);
		}

		public override void Dispose()
		{
			GalaxyInstance.Unregister(this);
		}
	}

	public abstract partial class GlobalLobbyCreatedListener : IDisposable
	{
		protected GlobalLobbyCreatedListener()
		{
			GalaxyInstance.Register(this);
		}

		public abstract void OnLobbyCreated(GalaxyID lobbyID, LobbyCreateResult result);

		public void Dispose()
		{
			GalaxyInstance.Unregister(this);
		}
	}

	public abstract partial class GlobalLobbyEnteredListener : IDisposable
	{
		protected GlobalLobbyEnteredListener()
		{
			GalaxyInstance.Register(this);
		}

		public abstract void OnLobbyEntered(GalaxyID lobbyID, LobbyEnterResult result);

		public void Dispose()
		{
			GalaxyInstance.Unregister(this);
		}
	}

	public abstract partial class GlobalLobbyDataListener : IDisposable
	{
		protected GlobalLobbyDataListener()
		{
			GalaxyInstance.Register(this);
		}

		// memberID is GalaxyID(0) when the lobby's own data changed.
		public abstract void OnLobbyDataUpdated(GalaxyID lobbyID, GalaxyID memberID);

		public void Dispose()
		{
			GalaxyInstance.Unregister(this);
		}
	}

	public abstract partial class GlobalLobbyListListener : IDisposable
	{
		protected GlobalLobbyListListener()
		{
			GalaxyInstance.Register(this);
		}

		public abstract void OnLobbyList(uint lobbyCount, LobbyListResult result);

		public void Dispose()
		{
			GalaxyInstance.Unregister(this);
		}
	}
}
