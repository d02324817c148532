// Stand-in for Unity's Canvas and CanvasGroup (UnityEngine namespace): sorting and scale of a UI root, and group alpha/interactable/raycast flags.
namespace UnityEngine
{
	[RequireComponent(typeof(RectTransform))]
	public sealed partial class Canvas : Behaviour
	{
		float m_ScaleFactor = 1f;

		public bool overrideSorting;
		public int sortingOrder;

		// A root canvas fills the screen: it is scaled by the factor and sized to the screen divided by it.
		public float scaleFactor
		{
			get { return m_ScaleFactor; }
			set
			{
				if (value <= 0f)
				{
					return;
				}
				m_ScaleFactor = value;
				RectTransform rt = transform as RectTransform;
				if (rt != null && (rt.parent == null || rt.parent.GetComponentInParent<Canvas>() == null))
				{
					rt.localScale = new Vector3(value, value, value);
					rt.sizeDelta = new Vector2(Screen.width / value, Screen.height / value);
				}
			}
		}
	}

	public sealed partial class CanvasGroup : Behaviour
	{
		float m_Alpha = 1f;

		public bool interactable = true;
		public bool blocksRaycasts = true;
		public bool ignoreParentGroups;

		public float alpha
		{
			get { return m_Alpha; }
			set { m_Alpha = System.Math.Clamp(value, 0f, 1f); }
		}
	}
}
