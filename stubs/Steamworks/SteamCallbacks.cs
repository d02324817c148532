// Stand-in for Steamworks.NET's Callback<T>/CallResult<T> and the callback structs: answers queued in this process, delivered by SteamAPI.RunCallbacks().
using System;
using System.Collections.Generic;

namespace Steamworks
{
	// Answers wait here until the next SteamAPI.RunCallbacks(), never inside the call that caused them.
	internal static partial class CallbackDispatcher
	{
		private static List<Action> pending = new List<Action>();
		private static Dictionary<Type, List<WeakReference>> callbacks = new Dictionary<Type, List<WeakReference>>();
		private static Dictionary<ulong, object> callResults = new Dictionary<ulong, object>();
		private static ulong lastCallHandle;

		// EngineHost.Reset (tests) starts the Steam session over, as SteamAPI.Shutdown does.
		static CallbackDispatcher()
		{
			UnityEngine.EngineHost.resetting += Clear;
		}

		internal static SteamAPICall_t NewCall()
		{
			lastCallHandle++;
			return new SteamAPICall_t(lastCallHandle);
		}

		// Queues `data` for every live Callback<T> (broadcast) and, when `call` is set, for the CallResult<T> bound to it.
		// `before` runs at delivery time, just ahead of the handlers.
		internal static void Post<T>(T data, SteamAPICall_t call, bool broadcast, Action before = null)
		{
			pending.Add(delegate
			{
				if (before != null)
				{
					before();
				}
				if (broadcast)
				{
					Broadcast(data);
				}
				object bound;
				if (call.m_SteamAPICall != 0 && callResults.TryGetValue(call.m_SteamAPICall, out bound))
				{
					CallResult<T> callResult = bound as CallResult<T>;
					if (callResult != null)
					{
						callResults.Remove(call.m_SteamAPICall);
						callResult.Deliver(data);
					}
				}
			});
		}

		private static void Broadcast<T>(T data)
		{
			List<WeakReference> list;
			if (!callbacks.TryGetValue(typeof(T), out list))
			{
				return;
			}
			list.RemoveAll(r => !r.IsAlive);
			foreach (WeakReference reference in list.ToArray())
			{
				Callback<T> callback = reference.Target as Callback<T>;
				if (callback != null)
				{
					callback.Deliver(data);
				}
			}
		}

		internal static void Register<T>(Callback<T> callback)
		{
			List<WeakReference> list;
			if (!callbacks.TryGetValue(typeof(T), out list))
			{
				list = new List<WeakReference>();
				callbacks[typeof(T)] = list;
			}
			list.Add(new WeakReference(callback));
		}

		internal static void Bind<T>(SteamAPICall_t call, CallResult<T> callResult)
		{
			callResults[call.m_SteamAPICall] = callResult;
		}

		internal static void Unbind(SteamAPICall_t call)
		{
			callResults.Remove(call.m_SteamAPICall);
		}

		// Delivers what was queued before this call; anything posted by the handlers waits for the next run.
		internal static void Run()
		{
			if (pending.Count == 0)
			{
				return;
			}
			List<Action> now = pending;
			pending = new List<Action>();
			foreach (Action deliver in now)
			{
				deliver();
			}
		}

		internal static void Clear()
		{
			pending.Clear();
			callbacks.Clear();
			callResults.Clear();
		}
	}

	public partial class Callback<T>
	{
		public delegate void DispatchDelegate(T param);

		private DispatchDelegate m_Func;

		// Registered while this object lives (the registry holds it weakly, so keep it in a field).
		public Callback(DispatchDelegate func)
		{
			m_Func = func;
			CallbackDispatcher.Register(this);
		}

		public static Callback<T> Create(DispatchDelegate func)
		{
			return new Callback<T>(func);
		}

		internal void Deliver(T data)
		{
			if (m_Func != null)
			{
				m_Func(data);
			}
		}
	}

	public partial class CallResult<T>
	{
		public delegate void APIDispatchDelegate(T param, bool bIOFailure);

		private APIDispatchDelegate m_Func;
		private SteamAPICall_t m_hAPICall = SteamAPICall_t.Invalid;

		public CallResult(APIDispatchDelegate func = null)
		{
			m_Func = func;
		}

		public static CallResult<T> Create(APIDispatchDelegate func = null)
		{
			return new CallResult<T>(func);
		}

		// Waits for the answer to `hAPICall`; a call set earlier and not yet answered is dropped.
		public void Set(SteamAPICall_t hAPICall, APIDispatchDelegate func = null)
		{
			if (func != null)
			{
				m_Func = func;
			}
			if (m_hAPICall.m_SteamAPICall != 0)
			{
				CallbackDispatcher.Unbind(m_hAPICall);
			}
			m_hAPICall = hAPICall;
			if (hAPICall.m_SteamAPICall != 0)
			{
				CallbackDispatcher.Bind(hAPICall, this);
			}
		}

		internal void Deliver(T data)
		{
			m_hAPICall = SteamAPICall_t.Invalid;
			if (m_Func != null)
			{
				m_Func(data, false);
			}
		}
	}

	public partial struct LobbyCreated_t
	{
		public EResult m_eResult;
		public ulong m_ulSteamIDLobby;
	}

	public partial struct LobbyEnter_t
	{
		public ulong m_ulSteamIDLobby;
		public uint m_EChatRoomEnterResponse;
	}

	public partial struct LobbyDataUpdate_t
	{
		public ulong m_ulSteamIDLobby;
		public byte m_bSuccess;
	}

	public partial struct LobbyMatchList_t
	{
		public uint m_nLobbiesMatching;
	}

	public partial struct CreateItemResult_t
	{
		public EResult m_eResult;
		public PublishedFileId_t m_nPublishedFileId;
		public bool m_bUserNeedsToAcceptWorkshopLegalAgreement;
	}

	public partial struct SubmitItemUpdateResult_t
	{
		public EResult m_eResult;
	}

	public partial struct ItemInstalled_t
	{
		public AppId_t m_unAppID;
		public PublishedFileId_t m_nPublishedFileId;
	}

	public partial struct EncryptedAppTicketResponse_t
	{
		public EResult m_eResult;
	}

	public partial struct GamepadTextInputDismissed_t
	{
		public bool m_bSubmitted;
		public uint m_unSubmittedText;
	}
}
