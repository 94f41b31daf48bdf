// Stands in for the Unity engine's Transform and RectTransform: a parent chain whose local and world
// position, rotation and scale stay consistent. RectTransform's layout values are kept as plain values.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A transform with no parent always reports sibling index 0 here, and SetSiblingIndex ignores
	/// it. Unity instead orders root objects within their scene.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public int childCount { get { return children.Count; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 inParent = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			return Divide(Quaternion.Inverse(localRotation) * (inParent - localPosition), localScale);
		}

		static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void SetParent(Transform p)
		{
			SetParent(p, true);
		}

		/// <summary>
		/// With worldPositionStays the world pose is kept, else the local values are.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			bool wasActive = gameObject.activeInHierarchy;
			if(parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = p;
			if(p != null)
			{
				p.children.Add(this);
			}
			if(worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
				localScale = p == null ? worldScale : Divide(worldScale, p.lossyScale);
			}
			if(!gameObject.isAsset && wasActive != gameObject.activeInHierarchy)
			{
				if(wasActive)
				{
					EngineLoop.Deactivate(gameObject);
				}
				else
				{
					EngineLoop.Activate(gameObject);
				}
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Looks a child up by its name, or a descendant by a path such as "root/profile".
		/// </summary>
		public Transform Find(string path)
		{
			Transform found = this;
			foreach(string part in path.Split('/'))
			{
				found = found.children.Find(c => c.name == part);
				if(found == null)
				{
					return null;
				}
			}
			return found;
		}

		public int GetSiblingIndex()
		{
			return parentTransform == null ? 0 : parentTransform.children.IndexOf(this);
		}

		public void SetSiblingIndex(int index)
		{
			if(parentTransform == null)
			{
				return;
			}
			List<Transform> siblings = parentTransform.children;
			siblings.Remove(this);
			siblings.Insert(Mathf.Clamp(index, 0, siblings.Count), this);
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(children).GetEnumerator();
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 anchoredPosition;
		/// <summary>
		/// offsetMin and offsetMax are plain fields in this stub and do not depend on
		/// anchoredPosition or the anchors. In Unity they are derived from the anchors,
		/// anchoredPosition, sizeDelta and pivot, and setting them moves the rect.
		/// </summary>
		public Vector2 offsetMin;
		public Vector2 offsetMax;

		public Vector3 anchoredPosition3D
		{
			get { return new Vector3(anchoredPosition.x, anchoredPosition.y, localPosition.z); }
			set
			{
				anchoredPosition = value;
				localPosition.z = value.z;
			}
		}
	}
}
