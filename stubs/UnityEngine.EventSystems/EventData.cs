// Stand-in for Unity's UnityEngine.EventSystems event data (BaseEventData, PointerEventData).
namespace UnityEngine.EventSystems
{
	public partial class BaseEventData
	{
		protected readonly EventSystem m_EventSystem;

		public bool used { get; private set; }

		public BaseEventData(EventSystem eventSystem)
		{
			m_EventSystem = eventSystem;
		}

		/// <summary>
		/// Nothing here clears used again, whereas Unity's event data has Reset for that.
		/// </summary>
		public void Use()
		{
			used = true;
		}

		public GameObject selectedObject
		{
			get { return m_EventSystem != null ? m_EventSystem.currentSelectedGameObject : null; }
			set
			{
				if (m_EventSystem != null)
				{
					m_EventSystem.SetSelectedGameObject(value, this);
				}
			}
		}
	}

	public partial class PointerEventData : BaseEventData
	{
		public enum InputButton
		{
			Left = 0,
			Right = 1,
			Middle = 2
		}

		public int pointerId = -1;
		public Vector2 position;
		public Vector2 delta;
		public Vector2 scrollDelta;
		public InputButton button = InputButton.Left;
		public GameObject pointerEnter;
		public GameObject pointerPress;
		public GameObject pointerDrag;
		public int clickCount;
		public bool dragging;

		public PointerEventData(EventSystem eventSystem) : base(eventSystem)
		{
		}
	}
}
