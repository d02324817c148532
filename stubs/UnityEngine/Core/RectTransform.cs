// Stand-in for Unity's RectTransform: a UI rectangle placed by anchors, pivot, anchored position and size delta.
namespace UnityEngine
{
	public partial class RectTransform : Transform
	{
		private Vector2 anchorMinValue = new Vector2(0.5f, 0.5f);
		private Vector2 anchorMaxValue = new Vector2(0.5f, 0.5f);
		private Vector2 pivotValue = new Vector2(0.5f, 0.5f);
		private Vector2 sizeDeltaValue = new Vector2(100f, 100f);
		private Vector2 anchoredPositionValue;
		private float localZ;

		public Vector2 anchorMin
		{
			get => anchorMinValue;
			set => anchorMinValue = value;
		}

		public Vector2 anchorMax
		{
			get => anchorMaxValue;
			set => anchorMaxValue = value;
		}

		public Vector2 pivot
		{
			get => pivotValue;
			set => pivotValue = value;
		}

		/// <summary>The size beyond the anchors' span (the plain size when both anchors are at one point).</summary>
		public Vector2 sizeDelta
		{
			get => sizeDeltaValue;
			set => sizeDeltaValue = value;
		}

		/// <summary>Where the pivot sits relative to the anchor point in the parent's rect.</summary>
		public Vector2 anchoredPosition
		{
			get => anchoredPositionValue;
			set => anchoredPositionValue = value;
		}

		/// <summary>Lower-left corner relative to the lower-left anchor.</summary>
		public Vector2 offsetMin
		{
			get => new Vector2(anchoredPositionValue.x - sizeDeltaValue.x * pivotValue.x, anchoredPositionValue.y - sizeDeltaValue.y * pivotValue.y);
			set
			{
				Vector2 old = offsetMin;
				float dx = value.x - old.x;
				float dy = value.y - old.y;
				sizeDeltaValue = new Vector2(sizeDeltaValue.x - dx, sizeDeltaValue.y - dy);
				anchoredPositionValue = new Vector2(anchoredPositionValue.x + dx * (1f - pivotValue.x), anchoredPositionValue.y + dy * (1f - pivotValue.y));
			}
		}

		/// <summary>Upper-right corner relative to the upper-right anchor.</summary>
		public Vector2 offsetMax
		{
			get => new Vector2(anchoredPositionValue.x + sizeDeltaValue.x * (1f - pivotValue.x), anchoredPositionValue.y + sizeDeltaValue.y * (1f - pivotValue.y));
			set
			{
				Vector2 old = offsetMax;
				float dx = value.x - old.x;
				float dy = value.y - old.y;
				sizeDeltaValue = new Vector2(sizeDeltaValue.x + dx, sizeDeltaValue.y + dy);
				anchoredPositionValue = new Vector2(anchoredPositionValue.x + dx * pivotValue.x, anchoredPositionValue.y + dy * pivotValue.y);
			}
		}

		/// <summary>The rectangle in its own local space: the pivot is at (0, 0).</summary>
		public Rect rect
		{
			get
			{
				Rect parentRect = ParentRect();
				float width = parentRect.width * (anchorMaxValue.x - anchorMinValue.x) + sizeDeltaValue.x;
				float height = parentRect.height * (anchorMaxValue.y - anchorMinValue.y) + sizeDeltaValue.y;
				return new Rect(-pivotValue.x * width, -pivotValue.y * height, width, height);
			}
		}

		private Rect ParentRect() => parent is RectTransform rectParent ? rectParent.rect : new Rect(0f, 0f, 0f, 0f);

		/// <summary>The point in the parent's space that anchoredPosition is measured from.</summary>
		private Vector2 AnchorReference()
		{
			Rect parentRect = ParentRect();
			float ax = anchorMinValue.x + (anchorMaxValue.x - anchorMinValue.x) * pivotValue.x;
			float ay = anchorMinValue.y + (anchorMaxValue.y - anchorMinValue.y) * pivotValue.y;
			return new Vector2(parentRect.x + parentRect.width * ax, parentRect.y + parentRect.height * ay);
		}

		internal override Vector3 LocalPosition
		{
			get
			{
				Vector2 reference = AnchorReference();
				return new Vector3(reference.x + anchoredPositionValue.x, reference.y + anchoredPositionValue.y, localZ);
			}
			set
			{
				Vector2 reference = AnchorReference();
				anchoredPositionValue = new Vector2(value.x - reference.x, value.y - reference.y);
				localZ = value.z;
			}
		}
	}
}
