// Stands in for what Unity's loader did from a prefab: makes an object holding a component and gives each of its object fields a child named after the field.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PrefabStandIn
	{
		const int MaxDepth = 8;

		public static T Create<T>(string name = null, Transform parent = null) where T : Component => (T)Create(typeof(T), name, parent);

		// The fields are filled before Awake and OnEnable run, as a loaded prefab's are.
		public static Component Create(Type componentType, string name = null, Transform parent = null)
		{
			var go = new GameObject(name ?? componentType.Name);
			go.SetActive(false);
			if (parent != null) go.transform.SetParent(parent, false);
			Component component = go.AddComponent(componentType);
			Fill(component, 0);
			go.SetActive(true);
			return component;
		}

		// Null public or [SerializeField] fields of type GameObject, Transform/RectTransform or a concrete component get a new child;
		// null arrays and lists of such types become empty ones.
		static void Fill(Component owner, int depth)
		{
			if (owner == null || depth >= MaxDepth) return;
			for (Type t = owner.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Cloning.IsSerialized(f) || f.GetValue(owner) != null) continue;
					Type ft = f.FieldType;
					Type element = UnityRules.ElementType(ft);
					if (element != null)
					{
						if (IsFillable(element)) f.SetValue(owner, ft.IsArray ? Array.CreateInstance(element, 0) : Activator.CreateInstance(ft));
						continue;
					}
					if (!IsFillable(ft)) continue;
					var child = new GameObject(f.Name);
					child.transform.SetParent(owner.transform, false);
					if (ft == typeof(GameObject)) f.SetValue(owner, child);
					else if (typeof(Transform).IsAssignableFrom(ft)) f.SetValue(owner, child.transform);
					else
					{
						Component c = child.AddComponent(ft);
						f.SetValue(owner, c);
						Fill(c, depth + 1);
					}
				}
			}
		}

		static bool IsFillable(Type t) =>
			t == typeof(GameObject) || t == typeof(Transform) || t == typeof(RectTransform)
			|| (typeof(Component).IsAssignableFrom(t) && !typeof(Transform).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters);
	}
}
