// Stand-in for Unity's UnityEngine.UI Image: the sprite shown by a UI element, its fill and its native size.
namespace UnityEngine.UI
{
	public partial class Image : MaskableGraphic
	{
		public enum Type
		{
			Simple = 0,
			Sliced = 1,
			Tiled = 2,
			Filled = 3
		}

		public enum FillMethod
		{
			Horizontal = 0,
			Vertical = 1,
			Radial90 = 2,
			Radial180 = 3,
			Radial360 = 4
		}

		Sprite m_Sprite;
		Sprite m_OverrideSprite;
		float m_FillAmount = 1f;

		public Type type = Type.Simple;
		public FillMethod fillMethod = FillMethod.Radial360;
		public bool preserveAspect;

		public Sprite sprite
		{
			get { return m_Sprite; }
			set { m_Sprite = value; }
		}

		// A sprite shown in place of sprite (the Selectable sprite swap uses it); reads back sprite when unset.
		public Sprite overrideSprite
		{
			get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; }
			set { m_OverrideSprite = value; }
		}

		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = System.Math.Clamp(value, 0f, 1f); }
		}

		// Sizes the element to the shown sprite's pixel size (the canvas reference is 100 pixels per unit).
		public virtual void SetNativeSize()
		{
			Sprite shown = overrideSprite;
			RectTransform rt = rectTransform;
			if (shown == null || rt == null)
			{
				return;
			}
			float pixelsPerUnit = shown.pixelsPerUnit / 100f;
			rt.anchorMax = rt.anchorMin;
			rt.sizeDelta = new Vector2(shown.rect.width / pixelsPerUnit, shown.rect.height / pixelsPerUnit);
		}
	}
}
