// Stand-in for Unity's UnityEngine.UI Graphic and MaskableGraphic: colour, material and the RectTransform of a UI element.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract partial class Graphic : UIBehaviour
	{
		protected Color m_Color = Color.white;
		protected Material m_Material;

		public bool raycastTarget = true;

		public virtual Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public virtual Material material
		{
			get { return m_Material; }
			set { m_Material = value; }
		}

		public RectTransform rectTransform => transform as RectTransform;
	}

	public abstract partial class MaskableGraphic : Graphic
	{
	}
}
