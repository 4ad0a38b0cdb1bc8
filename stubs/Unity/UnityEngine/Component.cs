// Stand-in for UnityEngine.Component, Behaviour, Transform and RectTransform: components on a GameObject and the parent/child hierarchy with local and world placement.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject => m_GameObject;
		public Transform transform => m_GameObject?.transform;

		internal override string GetName() => m_GameObject?.name;
		internal override void SetName(string value) { m_GameObject.name = value; }

		public T GetComponent<T>() => m_GameObject.GetComponent<T>();
		public Component GetComponent(Type type) => m_GameObject.GetComponent(type);
		public T GetComponentInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get => m_Enabled;
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (this is MonoBehaviour mb && m_GameObject != null && m_GameObject.activeInHierarchy)
				{
					if (value) EngineLoop.Activate(mb);
					else EngineLoop.Disable(mb);
				}
			}
		}

		public bool isActiveAndEnabled => m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy;
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		Vector3 m_LocalPosition;
		Quaternion m_LocalRotation = Quaternion.identity;
		Vector3 m_LocalEulerAngles;
		Vector3 m_LocalScale = Vector3.one;

		protected Transform() { }

		public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
		public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }

		public Quaternion localRotation
		{
			get => m_LocalRotation;
			set { m_LocalRotation = value; m_LocalEulerAngles = value.eulerAngles; }
		}

		// Read back in [0, 360), as Unity does.
		public Vector3 localEulerAngles
		{
			get => m_LocalEulerAngles;
			set
			{
				m_LocalEulerAngles = new Vector3(Quaternion.Wrap(value.x), Quaternion.Wrap(value.y), Quaternion.Wrap(value.z));
				m_LocalRotation = Quaternion.Euler(value);
			}
		}

		public Quaternion rotation
		{
			get => m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
			set => localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
		}

		public Vector3 eulerAngles
		{
			get => m_Parent == null ? m_LocalEulerAngles : rotation.eulerAngles;
			set
			{
				if (m_Parent == null) localEulerAngles = value;
				else rotation = Quaternion.Euler(value);
			}
		}

		public Vector3 position
		{
			get => m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
			set => m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
		}

		public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);

		public Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(lossyScale, point);

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = Quaternion.Inverse(rotation) * (point - position);
			Vector3 s = lossyScale;
			return new Vector3(s.x == 0f ? 0f : p.x / s.x, s.y == 0f ? 0f : p.y / s.y, s.z == 0f ? 0f : p.z / s.z);
		}

		public Transform parent { get => m_Parent; set => SetParent(value, true); }
		public int childCount => m_Children.Count;
		public Transform GetChild(int index) => m_Children[index];

		public void SetParent(Transform parent) { SetParent(parent, true); }

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (parent == m_Parent) return;
			for (Transform p = parent; p != null; p = p.m_Parent)
				if (p == this)
				{
					Debug.LogError("A transform cannot be made a child of itself or of its children.");
					return;
				}
			Vector3 worldPosition = position, worldScale = lossyScale;
			Quaternion worldRotation = rotation;
			EngineLoop.ChangeHierarchy(gameObject, () =>
			{
				m_Parent?.m_Children.Remove(this);
				m_Parent = parent;
				parent?.m_Children.Add(this);
			});
			if (!worldPositionStays) return;
			position = worldPosition;
			rotation = worldRotation;
			Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
			localScale = new Vector3(ps.x == 0f ? 0f : worldScale.x / ps.x, ps.y == 0f ? 0f : worldScale.y / ps.y, ps.z == 0f ? 0f : worldScale.z / ps.z);
		}

		// Finds a child by name, or a descendant by a path "a/b/c", inactive ones too.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.m_Children)
					if (c.gameObject.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public void SetAsLastSibling()
		{
			// A root transform stays where it is here; Unity also moves a root object to the end
			// of the scene's root order.
			if (m_Parent == null) return;
			m_Parent.m_Children.Remove(this);
			m_Parent.m_Children.Add(this);
		}

		public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();

		internal void CopyFrom(Transform source)
		{
			m_LocalPosition = source.m_LocalPosition;
			m_LocalRotation = source.m_LocalRotation;
			m_LocalEulerAngles = source.m_LocalEulerAngles;
			m_LocalScale = source.m_LocalScale;
		}
	}

	// No layout runs here: rect is worked out from the anchors, the parent's rect and sizeDelta, and anchoredPosition is the local x/y.
	public sealed class RectTransform : Transform
	{
		Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		Vector2 m_SizeDelta = new Vector2(100f, 100f);
		Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
		Vector2 m_OffsetMin, m_OffsetMax;

		internal RectTransform() { }

		public Vector2 anchorMin { get => m_AnchorMin; set => m_AnchorMin = value; }
		public Vector2 anchorMax { get => m_AnchorMax; set => m_AnchorMax = value; }
		public Vector2 sizeDelta { get => m_SizeDelta; set => m_SizeDelta = value; }
		public Vector2 pivot { get => m_Pivot; set => m_Pivot = value; }

		public Vector2 anchoredPosition
		{
			get => new Vector2(localPosition.x, localPosition.y);
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}

		// The lower-left and upper-right edges as set from outside; moving an edge changes the size by as much.
		public Vector2 offsetMin { get => m_OffsetMin; set { m_SizeDelta -= value - m_OffsetMin; m_OffsetMin = value; } }
		/// <summary>
		/// Unlike Unity, which derives both offsets from anchoredPosition, sizeDelta and pivot and
		/// shifts anchoredPosition when one is set, this stub stores them apart: other changes
		/// leave them stale, and setting one never moves the rect. Example: offsetMin going from
		/// (0,0) to (10,0) with sizeDelta (100,100) gives sizeDelta (90,100) and the same
		/// anchoredPosition.
		/// </summary>
		public Vector2 offsetMax { get => m_OffsetMax; set { m_SizeDelta += value - m_OffsetMax; m_OffsetMax = value; } }

		// A root rect stretches over the screen, as a root canvas does.
		public Rect rect
		{
			get
			{
				Vector2 parentSize = m_Parent is RectTransform p ? p.rect.size : new Vector2(Screen.width, Screen.height);
				Vector2 size = Vector2.Scale(parentSize, m_AnchorMax - m_AnchorMin) + m_SizeDelta;
				return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
			}
		}

		internal void CopyFrom(RectTransform source)
		{
			base.CopyFrom(source);
			m_AnchorMin = source.m_AnchorMin;
			m_AnchorMax = source.m_AnchorMax;
			m_SizeDelta = source.m_SizeDelta;
			m_Pivot = source.m_Pivot;
			m_OffsetMin = source.m_OffsetMin;
			m_OffsetMax = source.m_OffsetMax;
		}
	}
}
