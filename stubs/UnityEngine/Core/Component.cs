// Stand-in for Unity's Component and Behaviour: parts of a GameObject; a Behaviour gets Awake/OnEnable/Start/OnDisable.
using System;

namespace UnityEngine
{
	public partial class Component : Object
	{
		private GameObject owner;

		/// <summary>Null for a component made with new (it belongs to no object).</summary>
		public GameObject gameObject
		{
			get => owner;
			internal set => owner = value;
		}

		public Transform transform => owner?.transform;

		public string tag
		{
			get => owner?.tag;
			set => owner.tag = value;
		}

		public bool CompareTag(string tag) => owner is not null && owner.CompareTag(tag);

		internal override void ResetAsNew()
		{
			base.ResetAsNew();
			owner = null;
		}

		public T GetComponent<T>() => owner is null ? default : owner.GetComponent<T>();

		public Component GetComponent(Type type) => owner?.GetComponent(type);

		public Component GetComponent(string type) => owner?.GetComponent(type);

		public T[] GetComponents<T>() => owner is null ? new T[0] : owner.GetComponents<T>();

		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

		public T GetComponentInChildren<T>(bool includeInactive) => owner is null ? default : owner.GetComponentInChildren<T>(includeInactive);

		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

		public T[] GetComponentsInChildren<T>(bool includeInactive) => owner is null ? new T[0] : owner.GetComponentsInChildren<T>(includeInactive);

		public T GetComponentInParent<T>() => owner is null ? default : owner.GetComponentInParent<T>();

		public void SendMessage(string methodName) => owner?.SendMessage(methodName);

		public void SendMessage(string methodName, object value) => owner?.SendMessage(methodName, value);

		public void SendMessage(string methodName, object value, SendMessageOptions options) => owner?.SendMessage(methodName, value, options);

		public void BroadcastMessage(string methodName) => owner?.BroadcastMessage(methodName);

		public void BroadcastMessage(string methodName, object parameter) => owner?.BroadcastMessage(methodName, parameter);

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) => owner?.BroadcastMessage(methodName, parameter, options);
	}

	public partial class Behaviour : Component
	{
		private bool enabledFlag = true;

		/// <summary>Awake has run (it runs once, when the object is first active in the hierarchy).</summary>
		internal bool awoken;

		/// <summary>Enabled on an object active in the hierarchy: OnEnable has run and OnDisable has not since.</summary>
		internal bool live;

		/// <summary>Start has run; Update, FixedUpdate and LateUpdate are called only after it.</summary>
		internal bool started;

		public bool enabled
		{
			get => enabledFlag;
			set
			{
				if (enabledFlag == value)
				{
					return;
				}
				enabledFlag = value;
				RefreshLive();
			}
		}

		public bool isActiveAndEnabled => enabledFlag && gameObject is not null && !destroyed && gameObject.activeInHierarchy;

		internal override void ResetAsNew()
		{
			base.ResetAsNew();
			awoken = false;
			live = false;
			started = false;
		}

		/// <summary>
		/// Brings the messages up to date with the object's state: Awake the first time the object is
		/// active in the hierarchy, then OnEnable or OnDisable when "enabled and active" changes. An
		/// object that is no longer active loses its coroutines.
		/// </summary>
		internal void RefreshLive()
		{
			if (destroyed || gameObject is null)
			{
				return;
			}
			bool active = gameObject.activeInHierarchy;
			if (active && !awoken)
			{
				awoken = true;
				Messages.Send(this, "Awake");
				if (destroyed)
				{
					return;
				}
				active = gameObject.activeInHierarchy;
			}
			bool shouldLive = active && enabledFlag;
			if (shouldLive != live)
			{
				live = shouldLive;
				if (live)
				{
					if (!started)
					{
						EngineHost.pendingStart.Add(this);
					}
					Messages.Send(this, "OnEnable");
				}
				else
				{
					Messages.Send(this, "OnDisable");
				}
			}
			if (!active && this is MonoBehaviour behaviour)
			{
				behaviour.StopAllCoroutines();
			}
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}
}
