// Stand-in for Unity's UnityEngine.UI ScrollRect: moves its content inside the view to a normalized position, kept in step with its scrollbars.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public partial class ScrollRect : UIBehaviour
	{
		Scrollbar m_HorizontalScrollbar;
		Scrollbar m_VerticalScrollbar;

		public RectTransform content;
		public RectTransform viewport;

		// The scrollbar's value drives the normalized position; the ScrollRect sets the bar's size and value back.
		public Scrollbar horizontalScrollbar
		{
			get { return m_HorizontalScrollbar; }
			set
			{
				if (m_HorizontalScrollbar != null)
				{
					m_HorizontalScrollbar.onValueChanged.RemoveListener(SetHorizontalNormalizedPosition);
				}
				m_HorizontalScrollbar = value;
				if (m_HorizontalScrollbar != null)
				{
					m_HorizontalScrollbar.onValueChanged.AddListener(SetHorizontalNormalizedPosition);
				}
				UpdateScrollbars();
			}
		}

		public Scrollbar verticalScrollbar
		{
			get { return m_VerticalScrollbar; }
			set
			{
				if (m_VerticalScrollbar != null)
				{
					m_VerticalScrollbar.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
				}
				m_VerticalScrollbar = value;
				if (m_VerticalScrollbar != null)
				{
					m_VerticalScrollbar.onValueChanged.AddListener(SetVerticalNormalizedPosition);
				}
				UpdateScrollbars();
			}
		}

		// 0 shows the content's left edge, 1 its right edge.
		public float horizontalNormalizedPosition
		{
			get { return GetNormalizedPosition(0); }
			set { SetNormalizedPosition(value, 0); }
		}

		// 0 shows the content's bottom, 1 its top.
		public float verticalNormalizedPosition
		{
			get { return GetNormalizedPosition(1); }
			set { SetNormalizedPosition(value, 1); }
		}

		void SetHorizontalNormalizedPosition(float value)
		{
			SetNormalizedPosition(value, 0);
		}

		void SetVerticalNormalizedPosition(float value)
		{
			SetNormalizedPosition(value, 1);
		}

		RectTransform viewRect => viewport != null ? viewport : transform as RectTransform;

		// The content's and the view's rectangles in the view's space (min corner and size on the axis).
		bool GetBounds(int axis, out float contentMin, out float contentSize, out float viewMin, out float viewSize)
		{
			contentMin = contentSize = viewMin = viewSize = 0f;
			RectTransform view = viewRect;
			if (content == null || view == null)
			{
				return false;
			}
			Rect viewArea = view.rect;
			Rect contentArea = content.rect;
			Vector3 contentPivot = view.InverseTransformPoint(content.position);
			viewMin = axis == 0 ? viewArea.x : viewArea.y;
			viewSize = axis == 0 ? viewArea.width : viewArea.height;
			contentMin = (axis == 0 ? contentPivot.x + contentArea.x : contentPivot.y + contentArea.y);
			contentSize = axis == 0 ? contentArea.width : contentArea.height;
			return true;
		}

		float GetNormalizedPosition(int axis)
		{
			if (!GetBounds(axis, out float contentMin, out float contentSize, out float viewMin, out float viewSize))
			{
				return 0f;
			}
			float hiddenLength = contentSize - viewSize;
			if (hiddenLength <= 0f)
			{
				return viewMin > contentMin ? 1f : 0f;
			}
			return (viewMin - contentMin) / hiddenLength;
		}

		// Moves the content so that the hidden part before it is value times the hidden length.
		void SetNormalizedPosition(float value, int axis)
		{
			if (!GetBounds(axis, out float contentMin, out float contentSize, out float viewMin, out float viewSize))
			{
				return;
			}
			float hiddenLength = contentSize - viewSize;
			if (hiddenLength > 0f)
			{
				float shift = viewMin - value * hiddenLength - contentMin;
				Vector3 local = content.localPosition;
				if (axis == 0)
				{
					local.x += shift;
				}
				else
				{
					local.y += shift;
				}
				content.localPosition = local;
			}
			UpdateScrollbars();
		}

		void UpdateScrollbars()
		{
			if (m_HorizontalScrollbar != null && GetBounds(0, out _, out float contentWidth, out _, out float viewWidth))
			{
				m_HorizontalScrollbar.size = contentWidth > 0f ? System.Math.Clamp(viewWidth / contentWidth, 0f, 1f) : 1f;
				m_HorizontalScrollbar.SetValueWithoutNotify(GetNormalizedPosition(0));
			}
			if (m_VerticalScrollbar != null && GetBounds(1, out _, out float contentHeight, out _, out float viewHeight))
			{
				m_VerticalScrollbar.size = contentHeight > 0f ? System.Math.Clamp(viewHeight / contentHeight, 0f, 1f) : 1f;
				m_VerticalScrollbar.SetValueWithoutNotify(GetNormalizedPosition(1));
			}
		}
	}
}
