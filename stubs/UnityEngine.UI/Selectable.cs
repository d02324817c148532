// Stand-in for Unity's UnityEngine.UI Selectable: interactable state, EventSystem selection and the sprite-swap transition.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public partial class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
	{
		public enum Transition
		{
			None = 0,
			ColorTint = 1,
			SpriteSwap = 2,
			Animation = 3
		}

		protected enum SelectionState
		{
			Normal = 0,
			Highlighted = 1,
			Pressed = 2,
			Disabled = 3
		}

		// Every enabled Selectable, the candidates of automatic navigation.
		static List<Selectable> s_List = new List<Selectable>();

		Navigation m_Navigation = Navigation.defaultNavigation;
		Transition m_Transition = Transition.ColorTint;
		ColorBlock m_Colors = ColorBlock.defaultColorBlock;
		SpriteState m_SpriteState;
		Graphic m_TargetGraphic;
		bool m_Interactable = true;

		bool isPointerInside;
		bool isPointerDown;
		bool hasSelection;

		public Navigation navigation
		{
			get { return m_Navigation; }
			set { m_Navigation = value; }
		}

		public Transition transition
		{
			get { return m_Transition; }
			set { m_Transition = value; OnSetProperty(); }
		}

		public ColorBlock colors
		{
			get { return m_Colors; }
			set { m_Colors = value; OnSetProperty(); }
		}

		public SpriteState spriteState
		{
			get { return m_SpriteState; }
			set { m_SpriteState = value; OnSetProperty(); }
		}

		public Graphic targetGraphic
		{
			get { return m_TargetGraphic; }
			set { m_TargetGraphic = value; OnSetProperty(); }
		}

		public Image image
		{
			get { return m_TargetGraphic as Image; }
			set { targetGraphic = value; }
		}

		// Turning it off while this object is selected clears the EventSystem selection.
		public bool interactable
		{
			get { return m_Interactable; }
			set
			{
				if (m_Interactable == value)
				{
					return;
				}
				m_Interactable = value;
				if (!m_Interactable && gameObject != null && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject)
				{
					EventSystem.current.SetSelectedGameObject(null);
				}
				OnSetProperty();
			}
		}

		// interactable, and allowed by every CanvasGroup above up to one that ignores its parents.
		public virtual bool IsInteractable()
		{
			if (!m_Interactable)
			{
				return false;
			}
			Transform t = transform;
			while (t != null)
			{
				foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
				{
					if (group.enabled && !group.interactable)
					{
						return false;
					}
					if (group.enabled && group.ignoreParentGroups)
					{
						return true;
					}
				}
				t = t.parent;
			}
			return true;
		}

		// Makes this object the EventSystem's selection (OnDeselect goes to the old one, OnSelect to this).
		public virtual void Select()
		{
			if (EventSystem.current == null || EventSystem.current.alreadySelecting)
			{
				return;
			}
			EventSystem.current.SetSelectedGameObject(gameObject);
		}

		protected override void Awake()
		{
			base.Awake();
			if (m_TargetGraphic == null)
			{
				m_TargetGraphic = GetComponent<Graphic>();
			}
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			s_List.Add(this);
			if (EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject)
			{
				hasSelection = true;
			}
			DoStateTransition(currentSelectionState);
		}

		protected override void OnDisable()
		{
			s_List.Remove(this);
			isPointerInside = false;
			isPointerDown = false;
			hasSelection = false;
			DoStateTransition(SelectionState.Normal);
			base.OnDisable();
		}

		// Explicit navigation gives the set neighbour; vertical (or automatic) navigation finds the nearest
		// selectable in that direction.
		public virtual Selectable FindSelectableOnUp()
		{
			if (m_Navigation.mode == Navigation.Mode.Explicit)
			{
				return m_Navigation.selectOnUp;
			}
			// Unity turns these directions by the object's rotation (transform.rotation *
			// Vector3.up). Here they are fixed world axes, so a rotated selectable navigates as if
			// unrotated.
			return (m_Navigation.mode & Navigation.Mode.Vertical) != 0 ? FindSelectable(new Vector3(0f, 1f, 0f)) : null;
		}

		public virtual Selectable FindSelectableOnDown()
		{
			if (m_Navigation.mode == Navigation.Mode.Explicit)
			{
				return m_Navigation.selectOnDown;
			}
			return (m_Navigation.mode & Navigation.Mode.Vertical) != 0 ? FindSelectable(new Vector3(0f, -1f, 0f)) : null;
		}

		public virtual Selectable FindSelectableOnLeft()
		{
			if (m_Navigation.mode == Navigation.Mode.Explicit)
			{
				return m_Navigation.selectOnLeft;
			}
			return (m_Navigation.mode & Navigation.Mode.Horizontal) != 0 ? FindSelectable(new Vector3(-1f, 0f, 0f)) : null;
		}

		public virtual Selectable FindSelectableOnRight()
		{
			if (m_Navigation.mode == Navigation.Mode.Explicit)
			{
				return m_Navigation.selectOnRight;
			}
			return (m_Navigation.mode & Navigation.Mode.Horizontal) != 0 ? FindSelectable(new Vector3(1f, 0f, 0f)) : null;
		}

		// The enabled, interactable, navigable selectable whose centre lies most nearly ahead in that world
		// direction from the matching edge of this one's rect: the best dot / squared distance, as in Unity.
		public Selectable FindSelectable(Vector3 dir)
		{
			if (transform == null)
			{
				return null;
			}
			Vector3 from = transform.TransformPoint(EdgePoint(transform as RectTransform, dir.x, dir.y));
			s_List.RemoveAll(s => s == null);
			float maxScore = float.NegativeInfinity;
			Selectable bestPick = null;
			foreach (Selectable sel in s_List)
			{
				if (sel == this || sel == null || !sel.IsInteractable() || sel.navigation.mode == Navigation.Mode.None)
				{
					continue;
				}
				Vector3 to = sel.transform.TransformPoint(EdgePoint(sel.transform as RectTransform, 0f, 0f));
				float vx = to.x - from.x;
				float vy = to.y - from.y;
				float vz = to.z - from.z;
				float dot = dir.x * vx + dir.y * vy + dir.z * vz;
				if (dot <= 0f)
				{
					continue;
				}
				float score = dot / (vx * vx + vy * vy + vz * vz);
				if (score > maxScore)
				{
					maxScore = score;
					bestPick = sel;
				}
			}
			return bestPick;
		}

		// The point of the rect (in its local space) reached from its centre going in (dx, dy) to the edge.
		static Vector3 EdgePoint(RectTransform rt, float dx, float dy)
		{
			if (rt == null)
			{
				return new Vector3(0f, 0f, 0f);
			}
			float m = System.Math.Max(System.Math.Abs(dx), System.Math.Abs(dy));
			if (m > 0f)
			{
				dx /= m;
				dy /= m;
			}
			Rect r = rt.rect;
			return new Vector3(r.x + r.width * 0.5f + r.width * dx * 0.5f, r.y + r.height * 0.5f + r.height * dy * 0.5f, 0f);
		}

		protected SelectionState currentSelectionState
		{
			get
			{
				if (!IsInteractable())
				{
					return SelectionState.Disabled;
				}
				if (isPointerDown)
				{
					return SelectionState.Pressed;
				}
				if (hasSelection || isPointerInside)
				{
					return SelectionState.Highlighted;
				}
				return SelectionState.Normal;
			}
		}

		void OnSetProperty()
		{
			if (gameObject != null)
			{
				DoStateTransition(currentSelectionState);
			}
		}

		// Sprite swap shows the state's sprite through image.overrideSprite; tints and animations are visual only.
		protected virtual void DoStateTransition(SelectionState state)
		{
			// In Unity, ColorTint crossfades the target graphic to the ColorBlock colour, and
			// Animation sets an Animator trigger. Here both leave the object untouched, so colors
			// has no effect.
			if (m_Transition != Transition.SpriteSwap || image == null)
			{
				return;
			}
			switch (state)
			{
				case SelectionState.Highlighted:
					image.overrideSprite = m_SpriteState.highlightedSprite;
					break;
				case SelectionState.Pressed:
					image.overrideSprite = m_SpriteState.pressedSprite;
					break;
				case SelectionState.Disabled:
					image.overrideSprite = m_SpriteState.disabledSprite;
					break;
				default:
					image.overrideSprite = null;
					break;
			}
		}

		// A left press on an interactable selectable selects it.
		public virtual void OnPointerDown(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left)
			{
				return;
			}
			if (IsInteractable() && m_Navigation.mode != Navigation.Mode.None && EventSystem.current != null)
			{
				EventSystem.current.SetSelectedGameObject(gameObject, eventData);
			}
			isPointerDown = true;
			DoStateTransition(currentSelectionState);
		}

		public virtual void OnPointerUp(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left)
			{
				return;
			}
			isPointerDown = false;
			DoStateTransition(currentSelectionState);
		}

		public virtual void OnPointerEnter(PointerEventData eventData)
		{
			isPointerInside = true;
			DoStateTransition(currentSelectionState);
		}

		public virtual void OnPointerExit(PointerEventData eventData)
		{
			isPointerInside = false;
			DoStateTransition(currentSelectionState);
		}

		public virtual void OnSelect(BaseEventData eventData)
		{
			hasSelection = true;
			DoStateTransition(currentSelectionState);
		}

		public virtual void OnDeselect(BaseEventData eventData)
		{
			hasSelection = false;
			DoStateTransition(currentSelectionState);
		}
	}
}
