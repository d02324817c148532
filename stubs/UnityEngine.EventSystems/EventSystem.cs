// Stand-in for Unity's UnityEngine.EventSystems.EventSystem: the current selection and its select/deselect events.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public partial class EventSystem : UIBehaviour
	{
		static List<EventSystem> m_EventSystems = new List<EventSystem>();

		GameObject m_FirstSelected;
		GameObject m_CurrentSelected;
		bool m_SelectionGuard;
		internal GameObject m_PointerOver;

		public bool sendNavigationEvents = true;

		// The first enabled EventSystem; null when none is enabled.
		public static EventSystem current
		{
			get
			{
				m_EventSystems.RemoveAll(s => s == null);
				return m_EventSystems.Count > 0 ? m_EventSystems[0] : null;
			}
			set
			{
				int index = m_EventSystems.IndexOf(value);
				if (index >= 0)
				{
					m_EventSystems.RemoveAt(index);
					m_EventSystems.Insert(0, value);
				}
			}
		}

		public GameObject firstSelectedGameObject
		{
			get { return m_FirstSelected; }
			set { m_FirstSelected = value; }
		}

		public GameObject currentSelectedGameObject => m_CurrentSelected;

		public bool alreadySelecting => m_SelectionGuard;

		public void SetSelectedGameObject(GameObject selected)
		{
			SetSelectedGameObject(selected, new BaseEventData(this));
		}

		// Sends OnDeselect to the old selection's IDeselectHandlers, then OnSelect to the new one's ISelectHandlers.
		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
		{
			if (m_SelectionGuard)
			{
				Debug.LogError("Attempting to select " + selected + " while already selecting an object.");
				return;
			}
			m_SelectionGuard = true;
			if (selected == m_CurrentSelected)
			{
				m_SelectionGuard = false;
				return;
			}
			ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
			m_CurrentSelected = selected;
			ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
			m_SelectionGuard = false;
		}

		// True while a pointer-enter event sent through ExecuteEvents has not been followed by its exit.
		public bool IsPointerOverGameObject()
		{
			return m_PointerOver != null && m_PointerOver.activeInHierarchy;
		}

		public bool IsPointerOverGameObject(int pointerId)
		{
			return IsPointerOverGameObject();
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			if (!m_EventSystems.Contains(this))
			{
				m_EventSystems.Add(this);
			}
		}

		protected override void OnDisable()
		{
			m_EventSystems.Remove(this);
			base.OnDisable();
		}

		// The input module selects firstSelectedGameObject when it starts, if nothing is selected yet.
		protected override void Start()
		{
			base.Start();
			if (m_CurrentSelected == null && m_FirstSelected != null)
			{
				SetSelectedGameObject(m_FirstSelected);
			}
		}
	}
}
