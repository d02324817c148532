// Stand-in for Unity's render assets (Material, Shader, Texture, Texture2D, Sprite, Font): named data
// holders; a material keeps the shader properties set on it so they can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Shader : Object
	{
		private static readonly Dictionary<string, Shader> known = new Dictionary<string, Shader>();

		/// <summary>One shader object per name, made on first request (there is no shader compiler here).</summary>
		public static Shader Find(string name)
		{
			if (name == null)
			{
				return null;
			}
			if (!known.TryGetValue(name, out Shader shader))
			{
				shader = new Shader { name = name };
				known[name] = shader;
			}
			return shader;
		}
	}

	public partial class Material : Object
	{
		private Dictionary<string, float> floats = new Dictionary<string, float>();
		private Dictionary<string, Color> colors = new Dictionary<string, Color>();
		private Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Shader shader { get; set; }

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader == null ? "" : shader.name;
		}

		public Material(Material source)
		{
			CopyFrom(source);
		}

		private void CopyFrom(Material source)
		{
			name = source.name;
			shader = source.shader;
			floats = new Dictionary<string, float>(source.floats);
			colors = new Dictionary<string, Color>(source.colors);
			textures = new Dictionary<string, Texture>(source.textures);
		}

		/// <summary>The per-renderer copy Renderer.material hands out, named as Unity names it.</summary>
		internal static Material MakeInstance(Material source)
		{
			Material copy = new Material(source);
			copy.name = source.name + " (Instance)";
			return copy;
		}

		public Color color
		{
			get => GetColor("_Color");
			set => SetColor("_Color", value);
		}

		public Texture mainTexture
		{
			get => GetTexture("_MainTex");
			set => SetTexture("_MainTex", value);
		}

		public void SetFloat(string propertyName, float value) => floats[propertyName] = value;

		public float GetFloat(string propertyName) => floats.TryGetValue(propertyName, out float value) ? value : 0f;

		public void SetInt(string propertyName, int value) => floats[propertyName] = value;

		public int GetInt(string propertyName) => (int)GetFloat(propertyName);

		public void SetColor(string propertyName, Color value) => colors[propertyName] = value;

		public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out Color value) ? value : new Color(1f, 1f, 1f, 1f);

		public void SetTexture(string propertyName, Texture value) => textures[propertyName] = value;

		public Texture GetTexture(string propertyName) => textures.TryGetValue(propertyName, out Texture value) ? value : null;

		public bool HasProperty(string propertyName) => floats.ContainsKey(propertyName) || colors.ContainsKey(propertyName) || textures.ContainsKey(propertyName);
	}

	public partial class Texture : Object
	{
		public virtual int width { get; set; }

		public virtual int height { get; set; }
	}

	public partial class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public partial class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		/// <summary>The sprite's area on its texture, in pixels.</summary>
		public Rect rect { get; private set; }

		/// <summary>The pivot in pixels from the rect's bottom-left corner.</summary>
		public Vector2 pivot { get; private set; }

		public float pixelsPerUnit { get; private set; } = 100f;

		/// <summary>Local extent in world units: rect size / pixelsPerUnit, centred so the pivot sits at the origin.</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f);
				Vector3 center = new Vector3((rect.width * 0.5f - pivot.x) / pixelsPerUnit, (rect.height * 0.5f - pivot.y) / pixelsPerUnit, 0f);
				return new Bounds(center, size);
			}
		}

		/// <summary>pivot is given as a fraction of the rect (0.5, 0.5 = centre), as in Unity.</summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			return new Sprite
			{
				name = texture == null ? "" : texture.name,
				texture = texture,
				rect = rect,
				pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
				pixelsPerUnit = pixelsPerUnit
			};
		}
	}

	public partial class Font : Object
	{
		public Font()
		{
		}

		public Font(string name)
		{
			this.name = name;
		}
	}
}
