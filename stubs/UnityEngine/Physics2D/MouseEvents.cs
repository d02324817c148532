// Stand-in for Unity's mouse messages on colliders (OnMouseEnter/Over/Exit/Down/Drag/Up/UpAsButton): once a
// frame the 2D collider under Input.mousePosition, as seen by the main camera, gets them.
namespace UnityEngine
{
	internal static class MouseEvents
	{
		/// <summary>The collider the mouse was over last frame, and the one the left button went down on.</summary>
		private static Collider2D hovered;
		private static Collider2D pressed;

		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void HookIntoFrameLoop()
		{
			EngineHost.endOfFrame += Dispatch;
			EngineHost.resetting += Forget;
		}

		private static void Forget()
		{
			hovered = null;
			pressed = null;
		}

		/// <summary>
		/// The collider under the mouse is the one nearest the camera (smallest z) among those at the point
		/// on layers the camera shows (not Ignore Raycast); equal z keeps creation order.
		/// </summary>
		private static Collider2D Under()
		{
			Camera cam = Camera.main;
			if (cam == null)
			{
				return null;
			}
			Vector3 world = cam.ScreenToWorldPoint(Input.mousePosition);
			Collider2D best = null;
			float bestZ = float.PositiveInfinity;
			foreach (Collider2D collider in Physics2D.OverlapPointAll(new Vector2(world.x, world.y), Physics2D.DefaultRaycastLayers & cam.cullingMask))
			{
				float z = collider.transform.position.z;
				if (z < bestZ)
				{
					best = collider;
					bestZ = z;
				}
			}
			return best;
		}

		private static void Dispatch()
		{
			Collider2D now = Under();
			if (!ReferenceEquals(now, hovered))
			{
				Send(hovered, "OnMouseExit");
				Send(now, "OnMouseEnter");
				hovered = now;
			}
			Send(now, "OnMouseOver");
			if (Input.GetMouseButtonDown(0) && now != null)
			{
				pressed = now;
				Send(now, "OnMouseDown");
			}
			else if (Input.GetMouseButton(0) && pressed)
			{
				Send(pressed, "OnMouseDrag");
			}
			if (Input.GetMouseButtonUp(0) && pressed != null)
			{
				Collider2D released = pressed;
				pressed = null;
				Send(released, "OnMouseUp");
				if (ReferenceEquals(released, now))
				{
					Send(released, "OnMouseUpAsButton");
				}
			}
		}

		private static void Send(Collider2D collider, string message)
		{
			if (collider && collider.gameObject != null)
			{
				collider.gameObject.SendMessage(message, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
