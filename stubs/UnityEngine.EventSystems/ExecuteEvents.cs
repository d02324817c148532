// Stand-in for Unity's UnityEngine.EventSystems.ExecuteEvents: sends an event to the handlers on a GameObject.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public static partial class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

		public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get; } = (h, e) => h.OnPointerEnter((PointerEventData)e);
		public static EventFunction<IPointerExitHandler> pointerExitHandler { get; } = (h, e) => h.OnPointerExit((PointerEventData)e);
		public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = (h, e) => h.OnPointerDown((PointerEventData)e);
		public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = (h, e) => h.OnPointerUp((PointerEventData)e);
		public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, e) => h.OnPointerClick((PointerEventData)e);
		public static EventFunction<IBeginDragHandler> beginDragHandler { get; } = (h, e) => h.OnBeginDrag((PointerEventData)e);
		public static EventFunction<IDragHandler> dragHandler { get; } = (h, e) => h.OnDrag((PointerEventData)e);
		public static EventFunction<IEndDragHandler> endDragHandler { get; } = (h, e) => h.OnEndDrag((PointerEventData)e);
		public static EventFunction<IScrollHandler> scrollHandler { get; } = (h, e) => h.OnScroll((PointerEventData)e);
		public static EventFunction<ISelectHandler> selectHandler { get; } = (h, e) => h.OnSelect(e);
		public static EventFunction<IDeselectHandler> deselectHandler { get; } = (h, e) => h.OnDeselect(e);
		public static EventFunction<ISubmitHandler> submitHandler { get; } = (h, e) => h.OnSubmit(e);

		// Calls functor on every component of target that implements T and is enabled (behaviours)
		// on an active object. Returns true when at least one handler got the event.
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			List<T> handlers = GetHandlers<T>(target);
			foreach (T handler in handlers)
			{
				// Unity catches and logs an exception from one handler and goes on to the next.
				// Here it ends the loop and reaches the caller.
				functor(handler, eventData);
			}
			// Unity's Execute does not touch EventSystem state. This stub also records pointer
			// enter and exit on EventSystem.m_PointerOver, keyed on the shared handler delegates,
			// so only these properties trigger it.
			if (handlers.Count > 0 && eventData is PointerEventData)
			{
				EventSystem system = EventSystem.current;
				if (system != null)
				{
					if ((object)functor == pointerEnterHandler)
					{
						system.m_PointerOver = target;
					}
					else if ((object)functor == pointerExitHandler && system.m_PointerOver == target)
					{
						system.m_PointerOver = null;
					}
				}
			}
			return handlers.Count > 0;
		}

		// Sends the event to the first object from root up its parents that handles it; returns that object.
		public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
		{
			GameObject handlerObject = GetEventHandler<T>(root);
			if (handlerObject != null)
			{
				Execute(handlerObject, eventData, callbackFunction);
			}
			return handlerObject;
		}

		public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler
		{
			return GetHandlers<T>(go).Count > 0;
		}

		public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
		{
			if (root == null)
			{
				return null;
			}
			Transform t = root.transform;
			while (t != null)
			{
				if (CanHandleEvent<T>(t.gameObject))
				{
					return t.gameObject;
				}
				t = t.parent;
			}
			return null;
		}

		static List<T> GetHandlers<T>(GameObject go) where T : IEventSystemHandler
		{
			List<T> result = new List<T>();
			if (go == null || !go.activeInHierarchy)
			{
				return result;
			}
			foreach (Component component in go.GetComponents<Component>())
			{
				if (component is T handler)
				{
					Behaviour behaviour = component as Behaviour;
					if (behaviour == null || behaviour.isActiveAndEnabled)
					{
						result.Add(handler);
					}
				}
			}
			return result;
		}
	}
}
