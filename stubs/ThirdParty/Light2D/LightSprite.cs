// Stand-in for Light2D's LightSprite: the light sprite's colour, sprite and material, plus the flags the game
// added to it. No light is rendered; a material set here goes to the object's Renderer.
using UnityEngine;

namespace Light2D
{
	public partial class LightSprite : MonoBehaviour
	{
		public bool mustForceUpdate;
		public bool animatedLight;
		public bool animatedSimple;
		public bool alphaChanged;
		public bool rogueLight;
		public bool bulletChanges;

		Color color = Color.white;
		Sprite sprite;
		Material material;

		public Color Color
		{
			get { return color; }
			set { color = value; }
		}

		public Sprite Sprite
		{
			get { return sprite; }
			set { sprite = value; }
		}

		public Material Material
		{
			get { return material; }
			set
			{
				material = value;
				Renderer rend = GetComponent<Renderer>();
				if (rend != null)
				{
					rend.sharedMaterial = value;
				}
			}
		}
	}
}
