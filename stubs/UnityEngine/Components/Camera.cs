// Stand-in for Unity's Camera and Light: camera settings with the real world/viewport/screen mapping
// (orthographic, or perspective along +z; the camera's rotation is not applied), and light data.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Camera : Behaviour
	{
		/// <summary>The first enabled camera tagged "MainCamera" on an active object.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera cam in allCameras)
				{
					if (cam.CompareTag("MainCamera"))
					{
						return cam;
					}
				}
				return null;
			}
		}

		/// <summary>Every camera made (by AddComponent or Instantiate) and not yet destroyed, in creation order.</summary>
		private static readonly List<Camera> made = new List<Camera>();

		public Camera()
		{
			made.Add(this);
		}

		/// <summary>A copy made by Instantiate is a camera of its own.</summary>
		internal override void ResetAsNew()
		{
			base.ResetAsNew();
			made.Add(this);
		}

		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void HookIntoReset()
		{
			EngineHost.resetting += made.Clear;
		}

		/// <summary>Enabled cameras on active objects.</summary>
		public static Camera[] allCameras
		{
			get
			{
				made.RemoveAll(cam => cam.destroyed);
				List<Camera> list = new List<Camera>();
				foreach (Camera cam in made)
				{
					if (cam.isActiveAndEnabled)
					{
						list.Add(cam);
					}
				}
				return list.ToArray();
			}
		}

		public bool orthographic { get; set; } = true;

		public float orthographicSize { get; set; } = 5f;

		public float fieldOfView { get; set; } = 60f;

		public float depth { get; set; }

		public int cullingMask { get; set; } = -1;

		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);

		/// <summary>The viewport rect, as fractions of the screen.</summary>
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		public Rect pixelRect
		{
			get => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
			set => rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height);
		}

		public int pixelWidth => Mathf.RoundToInt(rect.width * Screen.width);

		public int pixelHeight => Mathf.RoundToInt(rect.height * Screen.height);

		private float fixedAspect = -1f;

		/// <summary>Width over height of the camera's pixel area unless set.</summary>
		public float aspect
		{
			get
			{
				if (fixedAspect > 0f)
				{
					return fixedAspect;
				}
				return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f;
			}
			set => fixedAspect = value;
		}

		public void ResetAspect() => fixedAspect = -1f;

		private Vector3 Eye => transform == null ? Vector3.zero : transform.position;

		/// <summary>Half the visible height at the given distance in front of the camera.</summary>
		private float HalfHeightAt(float distance)
		{
			if (orthographic)
			{
				return orthographicSize;
			}
			return Mathf.Abs(distance) * (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		/// <summary>x, y in 0..1 across the camera's view; z is the distance in front of the camera.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 eye = Eye;
			float distance = position.z - eye.z;
			float halfHeight = HalfHeightAt(distance);
			float halfWidth = halfHeight * aspect;
			if (halfHeight == 0f || halfWidth == 0f)
			{
				return new Vector3(0.5f, 0.5f, distance);
			}
			return new Vector3((position.x - eye.x) / (2f * halfWidth) + 0.5f, (position.y - eye.y) / (2f * halfHeight) + 0.5f, distance);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 eye = Eye;
			float halfHeight = HalfHeightAt(position.z);
			float halfWidth = halfHeight * aspect;
			return new Vector3(eye.x + (position.x - 0.5f) * 2f * halfWidth, eye.y + (position.y - 0.5f) * 2f * halfHeight, eye.z + position.z);
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect pixels = pixelRect;
			return new Vector3(pixels.x + position.x * pixels.width, pixels.y + position.y * pixels.height, position.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect pixels = pixelRect;
			float x = pixels.width == 0f ? 0f : (position.x - pixels.x) / pixels.width;
			float y = pixels.height == 0f ? 0f : (position.y - pixels.y) / pixels.height;
			return new Vector3(x, y, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) => ViewportToScreenPoint(WorldToViewportPoint(position));

		public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));

		/// <summary>Whether an axis-aligned world box overlaps what this camera shows (used by Renderer.isVisible).</summary>
		internal bool SeesBox(Vector3 min, Vector3 max)
		{
			Vector3 eye = Eye;
			float distance = orthographic ? 0f : System.Math.Max(Mathf.Abs(min.z - eye.z), Mathf.Abs(max.z - eye.z));
			float halfHeight = HalfHeightAt(distance);
			float halfWidth = halfHeight * aspect;
			return max.x >= eye.x - halfWidth && min.x <= eye.x + halfWidth && max.y >= eye.y - halfHeight && min.y <= eye.y + halfHeight;
		}
	}

	public partial class Light : Behaviour
	{
		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

		public float intensity { get; set; } = 1f;

		public float range { get; set; } = 10f;
	}
}
