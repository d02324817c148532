// Stand-in for Unity's renderers (Renderer, SpriteRenderer, MeshRenderer): data the game sets and reads
// back (enabled, sorting, materials, sprite, colour), with bounds worked out from the transform.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Renderer : Component
	{
		public bool enabled { get; set; } = true;

		/// <summary>The renderer's extent in its own space before the transform's scale (Unity: the mesh bounds).</summary>
		public Bounds localBounds { get; set; }

		public int sortingOrder { get; set; }

		private string sortingLayer = "Default";

		public string sortingLayerName
		{
			get => sortingLayer;
			set => sortingLayer = string.IsNullOrEmpty(value) ? "Default" : value;
		}

		public int sortingLayerID
		{
			get => SortingLayerIds.IdOf(sortingLayer);
			set => sortingLayer = SortingLayerIds.NameOf(value);
		}

		private Material[] shared = new Material[0];
		private bool instanced;

		public Material sharedMaterial
		{
			get => shared.Length > 0 ? shared[0] : null;
			set
			{
				if (shared.Length == 0)
				{
					shared = new Material[1];
				}
				else
				{
					shared = (Material[])shared.Clone();
				}
				shared[0] = value;
				instanced = false;
			}
		}

		public Material[] sharedMaterials
		{
			get => (Material[])shared.Clone();
			set
			{
				shared = value == null ? new Material[0] : (Material[])value.Clone();
				instanced = false;
			}
		}

		/// <summary>Like Unity, the first read makes this renderer its own copies of the shared materials.</summary>
		public Material material
		{
			get
			{
				MakeInstances();
				return sharedMaterial;
			}
			set => sharedMaterial = value;
		}

		public Material[] materials
		{
			get
			{
				MakeInstances();
				return sharedMaterials;
			}
			set => sharedMaterials = value;
		}

		private void MakeInstances()
		{
			if (instanced)
			{
				return;
			}
			Material[] copies = new Material[shared.Length];
			for (int i = 0; i < shared.Length; i++)
			{
				copies[i] = shared[i] == null ? null : Material.MakeInstance(shared[i]);
			}
			shared = copies;
			instanced = true;
		}

		/// <summary>The local extent used for bounds; sprite renderers take it from their sprite.</summary>
		internal virtual Bounds ExtentInOwnSpace() => localBounds;

		/// <summary>World-space box: the box around the local extent's corners moved, turned and scaled by the transform.</summary>
		public Bounds bounds
		{
			get
			{
				Bounds local = ExtentInOwnSpace();
				Transform t = transform;
				if (t == null)
				{
					return local;
				}
				Vector3 min = t.TransformPoint(local.min);
				Vector3 max = min;
				for (int i = 1; i < 8; i++)
				{
					Vector3 corner = t.TransformPoint(new Vector3((i & 1) == 0 ? local.min.x : local.max.x, (i & 2) == 0 ? local.min.y : local.max.y, (i & 4) == 0 ? local.min.z : local.max.z));
					min = new Vector3(Mathf.Min(min.x, corner.x), Mathf.Min(min.y, corner.y), Mathf.Min(min.z, corner.z));
					max = new Vector3(Mathf.Max(max.x, corner.x), Mathf.Max(max.y, corner.y), Mathf.Max(max.z, corner.z));
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}

		/// <summary>True when the renderer is on and its bounds fall inside the view of an enabled camera.</summary>
		public bool isVisible
		{
			get
			{
				if (!enabled || gameObject == null || !gameObject.activeInHierarchy)
				{
					return false;
				}
				Bounds b = bounds;
				foreach (Camera cam in Camera.allCameras)
				{
					if (cam.SeesBox(b.min, b.max))
					{
						return true;
					}
				}
				return false;
			}
		}
	}

	public enum SpriteDrawMode
	{
		Simple = 0,
		Sliced = 1,
		Tiled = 2
	}

	public partial class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }

		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

		public bool flipX { get; set; }

		public bool flipY { get; set; }

		public SpriteDrawMode drawMode { get; set; }

		private Vector2 drawSize;
		private bool drawSizeSet;

		/// <summary>The drawn size in Sliced/Tiled mode; until set it is the sprite's own size.</summary>
		public Vector2 size
		{
			get
			{
				if (drawSizeSet)
				{
					return drawSize;
				}
				return sprite == null ? Vector2.zero : (Vector2)sprite.bounds.size;
			}
			set
			{
				drawSize = value;
				drawSizeSet = true;
			}
		}

		internal override Bounds ExtentInOwnSpace()
		{
			if (drawMode != SpriteDrawMode.Simple && drawSizeSet)
			{
				Vector3 center = sprite == null ? Vector3.zero : sprite.bounds.center;
				return new Bounds(center, new Vector3(drawSize.x, drawSize.y, 0f));
			}
			if (sprite != null)
			{
				return sprite.bounds;
			}
			return localBounds;
		}
	}

	public partial class MeshRenderer : Renderer
	{
	}

	/// <summary>Sorting layer names and their ids ("Default" is 0; other names get ids as they are first used).</summary>
	internal static class SortingLayerIds
	{
		private static readonly List<string> names = new List<string> { "Default" };

		internal static int IdOf(string name)
		{
			int index = names.IndexOf(name);
			if (index < 0)
			{
				names.Add(name);
				index = names.Count - 1;
			}
			return index;
		}

		internal static string NameOf(int id) => id >= 0 && id < names.Count ? names[id] : "Default";
	}
}
