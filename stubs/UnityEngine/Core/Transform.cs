// Stand-in for Unity's Transform: the hierarchy and local/world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Transform : Component, IEnumerable
	{
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();
		private Vector3 localPositionValue;
		private Quaternion localRotationValue = Quaternion.identity;
		private Vector3 localScaleValue = new Vector3(1f, 1f, 1f);

		internal Transform()
		{
		}

		internal override void ResetAsNew()
		{
			base.ResetAsNew();
			parentTransform = null;
			children = new List<Transform>();
		}

		/// <summary>Makes this transform stand where the old one stood: same values, parent slot and children.</summary>
		internal void TakePlaceOf(Transform old)
		{
			parentTransform = old.parentTransform;
			if (parentTransform is not null)
			{
				parentTransform.children[parentTransform.children.IndexOf(old)] = this;
			}
			children = old.children;
			foreach (Transform child in children)
			{
				child.parentTransform = this;
			}
			LocalPosition = old.LocalPosition;
			localRotationValue = old.localRotationValue;
			localScaleValue = old.localScaleValue;
		}

		/// <summary>Links a copy made by Instantiate under its (copied) parent, without any of SetParent's work.</summary>
		internal void AttachCopiedChild(Transform child)
		{
			child.parentTransform = this;
			children.Add(child);
		}

		internal void RemoveChild(Transform child) => children.Remove(child);

		/// <summary>The local position as stored; RectTransform derives it from its anchors instead.</summary>
		internal virtual Vector3 LocalPosition
		{
			get => localPositionValue;
			set => localPositionValue = value;
		}

		public Vector3 localPosition
		{
			get => LocalPosition;
			set => LocalPosition = value;
		}

		public Quaternion localRotation
		{
			get => localRotationValue;
			set => localRotationValue = value;
		}

		public Vector3 localScale
		{
			get => localScaleValue;
			set => localScaleValue = value;
		}

		public Vector3 localEulerAngles
		{
			get => localRotationValue.eulerAngles;
			set => localRotationValue = Quaternion.Euler(value);
		}

		public Vector3 position
		{
			get => parentTransform is null ? LocalPosition : parentTransform.TransformPoint(LocalPosition);
			set => LocalPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parentTransform is null ? localRotationValue : parentTransform.rotation * localRotationValue;
			set => localRotationValue = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		/// <summary>The world scale as the product of the scales up the hierarchy (rotation is not folded in).</summary>
		public Vector3 lossyScale => parentTransform is null ? localScaleValue : Multiply(parentTransform.lossyScale, localScaleValue);

		public Vector3 right => rotation * new Vector3(1f, 0f, 0f);

		public Vector3 up => rotation * new Vector3(0f, 1f, 0f);

		public Vector3 forward => rotation * new Vector3(0f, 0f, 1f);

		/// <summary>A point in this transform's local space, in world space.</summary>
		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 inParent = localRotationValue * Multiply(localScaleValue, point) + LocalPosition;
			return parentTransform is null ? inParent : parentTransform.TransformPoint(inParent);
		}

		/// <summary>A world point in this transform's local space.</summary>
		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 inParent = parentTransform is null ? point : parentTransform.InverseTransformPoint(point);
			return Divide(Quaternion.Inverse(localRotationValue) * (inParent - LocalPosition), localScaleValue);
		}

		/// <summary>A local direction in world space (rotation only).</summary>
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			position += TransformDirection(translation);
		}

		/// <summary>Turns about the object's own axes by the Euler angles (degrees).</summary>
		public void Rotate(Vector3 eulers)
		{
			localRotationValue = localRotationValue * Quaternion.Euler(eulers);
		}

		public Transform parent
		{
			get => parentTransform;
			set => SetParent(value, true);
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.parentTransform is not null)
				{
					t = t.parentTransform;
				}
				return t;
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform parent) => SetParent(parent, true);

		/// <summary>
		/// Moves the object under the new parent (last among its children), or to the top level for
		/// null. With worldPositionStays the world position, rotation and scale are kept; otherwise the
		/// local values are. Moving under an inactive parent (or out from under one) sends
		/// OnDisable/OnEnable.
		/// </summary>
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (IsNull(parent))
			{
				parent = null;
			}
			for (Transform t = parent; t is not null; t = t.parentTransform)
			{
				if (ReferenceEquals(t, this))
				{
					Debug.LogError("Cannot make '" + name + "' a child of itself or of its own children.");
					return;
				}
			}
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			bool wasActive = gameObject.activeInHierarchy;
			parentTransform?.children.Remove(this);
			parentTransform = parent;
			parent?.children.Add(this);
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
				localScaleValue = parent is null ? worldScale : Divide(worldScale, parent.lossyScale);
			}
			if (gameObject.activeInHierarchy != wasActive)
			{
				EngineHost.RefreshSubtree(this);
			}
		}

		/// <summary>The direct child with that name, or with '/' a path of child names; inactive children count.</summary>
		public Transform Find(string n)
		{
			Transform current = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.children)
				{
					if (child.gameObject.objectName == part)
					{
						next = child;
						break;
					}
				}
				if (next is null)
				{
					return null;
				}
				current = next;
			}
			return current;
		}

		public void DetachChildren()
		{
			foreach (Transform child in children.ToArray())
			{
				child.SetParent(null, true);
			}
		}

		/// <summary>True for the parent itself and anything below it.</summary>
		public bool IsChildOf(Transform parent)
		{
			for (Transform t = this; t is not null; t = t.parentTransform)
			{
				if (ReferenceEquals(t, parent))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>The place among the parent's children (0 for a top-level object).</summary>
		public int GetSiblingIndex() => parentTransform is null ? 0 : parentTransform.children.IndexOf(this);

		public void SetSiblingIndex(int index)
		{
			if (parentTransform is null)
			{
				return;
			}
			List<Transform> siblings = parentTransform.children;
			siblings.Remove(this);
			siblings.Insert(System.Math.Clamp(index, 0, siblings.Count), this);
		}

		public void SetAsFirstSibling() => SetSiblingIndex(0);

		public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

		/// <summary>The children as they are now; changes made while looping do not disturb the loop.</summary>
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		private static Vector3 Multiply(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

		/// <summary>Component-wise a / b, with 0 where b is 0 (a flattened axis has no inverse).</summary>
		private static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
		}
	}
}
