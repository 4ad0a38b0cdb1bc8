// Stands in for what Unity's loader did from a prefab: makes an object holding a component and gives each of its object fields a child named after the field;
// prefabs.json adds what the prefab held beyond that (cells the fields sit in, extra children, lists, hidden children, toggle groups).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json.Linq;
using UnityEngine.UI;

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
			Build(component);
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
						Build(c);
					}
				}
			}
		}

		static JObject s_Prefabs;

		static JObject Prefabs => s_Prefabs ??= JObject.Parse(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(PrefabStandIn).Assembly.Location) ?? "", "prefabs.json")));

		// What a prefab held beyond a child per field, from prefabs.json beside this assembly, keyed by the class name of the panel, row or component a field holds:
		// "parents": a path under the object (made as needed) → its children, moved there from the object or made;
		// "objects": further children holding the components named in "add", with field values in "set" (a class name for a Type);
		// "lists": list fields with what they held: a child's path, an object as in "objects" (an inactive prefab), null for an empty slot,
		// any text for a blank sprite; "inactive": children that start hidden; "groups": a path (the object itself if empty) → the
		// toggles that are one ToggleGroup there; "covers": the object covers the screen and takes the clicks that reach it.
		static void Build(Component owner)
		{
			if (!(Prefabs[owner.GetType().Name] is JObject prefab)) return;
			Transform root = owner.transform;
			Assembly game = owner.GetType().Assembly;
			foreach (JProperty parent in Entries(prefab, "parents"))
				foreach (string name in parent.Value)
					(root.Find(name) ?? new GameObject(name).transform).SetParent(Child(root, parent.Name), false);
			foreach (JToken spec in prefab["objects"] ?? new JArray()) Make((JObject)spec, root, game);
			foreach (JProperty list in Entries(prefab, "lists"))
			{
				FieldInfo field = owner.GetType().GetField(list.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				Type element = UnityRules.ElementType(field.FieldType);
				var items = (IList)Activator.CreateInstance(field.FieldType);
				foreach (JToken item in list.Value) items.Add(Item(item, element, root, game));
				field.SetValue(owner, items);
			}
			foreach (string path in prefab["inactive"] ?? new JArray()) Child(root, path).gameObject.SetActive(false);
			foreach (JProperty group in Entries(prefab, "groups"))
			{
				ToggleGroup toggleGroup = Child(root, group.Name).gameObject.AddComponent<ToggleGroup>();
				foreach (string path in group.Value) Child(root, path).GetComponent<Toggle>().group = toggleGroup;
			}
		}

		/// <summary>Whether the prefab of that name covers the screen with a graphic that takes clicks ("covers": true), as a modal backdrop does.</summary>
		public static bool CoversScreen(string name) => (bool?)Prefabs[name]?["covers"] == true;

		static IEnumerable<JProperty> Entries(JObject prefab, string key) => prefab[key] is JObject entries ? entries.Properties() : new JProperty[0];

		// The child at path, made (with what is missing on the way) if there is none.
		static Transform Child(Transform root, string path)
		{
			Transform node = root;
			foreach (string name in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
			{
				Transform next = node.Find(name);
				if (next == null)
				{
					next = new GameObject(name).transform;
					next.SetParent(node, false);
				}
				node = next;
			}
			return node;
		}

		static GameObject Make(JObject spec, Transform root, Assembly game)
		{
			var go = new GameObject((string)spec["name"]);
			go.transform.SetParent(root, false);
			var added = new List<Component>();
			foreach (string name in spec["add"] ?? new JArray()) added.Add(go.AddComponent(TypeNamed(name, game)));
			foreach (JProperty value in Entries(spec, "set"))
				foreach (Component c in added)
				{
					FieldInfo f = c.GetType().GetField(value.Name);
					if (f != null) f.SetValue(c, f.FieldType == typeof(Type) ? TypeNamed((string)value.Value, game) : value.Value.ToObject(f.FieldType));
				}
			return go;
		}

		static object Item(JToken item, Type element, Transform root, Assembly game)
		{
			if (item.Type == JTokenType.Null) return null;
			if (element == typeof(Sprite)) return Sprite.Create(Texture2D.Blank, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
			GameObject go;
			if (item is JObject spec)
			{
				go = Make(spec, root, game);
				go.SetActive(false);
			}
			else go = Child(root, (string)item).gameObject;
			if (element == typeof(GameObject)) return go;
			return go.GetComponent(element) ?? go.AddComponent(element);
		}

		static Type TypeNamed(string name, Assembly game)
		{
			foreach (Assembly assembly in new[] { game, typeof(PrefabStandIn).Assembly })
				foreach (Type t in assembly.GetTypes())
					if (t.Name == name) return t;
			throw new ArgumentException("No class " + name + " for prefabs.json");
		}

		static bool IsFillable(Type t) =>
			t == typeof(GameObject) || t == typeof(Transform) || t == typeof(RectTransform)
			|| (typeof(Component).IsAssignableFrom(t) && !typeof(Transform).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters);
	}
}
