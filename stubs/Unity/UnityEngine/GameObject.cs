// Stand-in for UnityEngine.GameObject: a named node holding components, with its own active flag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		readonly RectTransform m_Transform;

		public GameObject() : this("New Game Object") { }

		// Every object here carries a RectTransform, since everything the game builds is UI.
		public GameObject(string name)
		{
			this.name = name;
			// Unity gives a new GameObject a plain Transform, but here it is always a
			// RectTransform, so a check for a RectTransform succeeds on every object.
			m_Transform = new RectTransform();
			Attach(m_Transform);
			EngineLoop.RegisterGameObject(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform => m_Transform;
		public GameObject gameObject => this;
		/// <summary>
		/// Any string is accepted as a tag, and CompareTag only compares strings. Unity throws when
		/// an undefined tag is set and logs an error when CompareTag is given one.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool CompareTag(string tag) => this.tag == tag;

		public bool activeSelf => m_ActiveSelf;
		public bool activeInHierarchy => m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value || m_Destroyed) return;
			EngineLoop.ChangeHierarchy(this, () => m_ActiveSelf = value);
		}

		void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
			{
				Debug.LogError("AddComponent asking for invalid type " + componentType.Name);
				return null;
			}
			if (typeof(Transform).IsAssignableFrom(componentType)) return m_Transform;
			var c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			if (c is MonoBehaviour mb)
			{
				EngineLoop.Register(mb);
				if (activeInHierarchy) EngineLoop.Activate(mb);
			}
			return c;
		}

		internal void RemoveComponent(Component c) { m_Components.Remove(c); }

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
				if (c is T t) return t;
			return default;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default;
		}

		// Depth first, this object first; objects that are not active in the hierarchy are skipped unless asked for.
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.m_Components)
				if (c is T t) list.Add(t);
			foreach (Transform child in go.m_Transform.m_Children)
				Collect(child.gameObject, includeInactive, list);
		}

		// Finds an active object by name, or by a path "a/b/c" ("/a/b" starts at a root object).
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool rootOnly = name.StartsWith("/");
			string path = rootOnly ? name.Substring(1) : name;
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject go in EngineLoop.AllGameObjects())
			{
				if (go.name != first || !go.activeInHierarchy) continue;
				if (rootOnly && go.m_Transform.m_Parent != null) continue;
				if (slash < 0) return go;
				Transform t = go.m_Transform.Find(path.Substring(slash + 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
	}
}
