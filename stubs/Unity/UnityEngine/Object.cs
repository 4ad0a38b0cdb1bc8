// Stand-in for UnityEngine.Object (name, instance id, Instantiate, Destroy, and the "destroyed equals null" rule) and the serialization attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId;

		int m_InstanceId = ++s_NextId;
		string m_Name;
		internal bool m_Destroyed;

		public string name { get => GetName(); set => SetName(value); }
		internal virtual string GetName() => m_Name;
		internal virtual void SetName(string value) { m_Name = value; }

		public int GetInstanceID() => m_InstanceId;

		// A destroyed object compares equal to null and converts to false, as in Unity.
		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;
		public static implicit operator bool(Object exists) => !IsNull(exists);
		public static bool operator ==(Object x, Object y)
		{
			bool xNull = IsNull(x), yNull = IsNull(y);
			if (xNull || yNull) return xNull && yNull;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) => !(x == y);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && m_Destroyed;
		public override int GetHashCode() => m_InstanceId;
		public override string ToString() => IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";

		public static T Instantiate<T>(T original) where T : Object => Clone(original, null, false, null, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => Clone(original, parent, false, null, null);
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => Clone(original, parent, worldPositionStays, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, null, false, position, rotation);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => Clone(original, parent, false, position, rotation);

		static T Clone<T>(T original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation) where T : Object
		{
			if (IsNull(original)) throw new ArgumentNullException(nameof(original));
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				// Anything that is neither a GameObject nor a Component is copied field by field
				// as a shallow copy, non-serialized fields included, whereas Unity's Instantiate
				// copies only serialized data.
				var copy = (Object)original.MemberwiseClone();
				copy.m_InstanceId = ++s_NextId;
				copy.m_Name = original.name + "(Clone)";
				return (T)copy;
			}
			var map = new Dictionary<Object, Object>();
			GameObject clone = Cloning.CloneHierarchy(source, map);
			clone.name = source.name + "(Clone)";
			Transform t = clone.transform;
			if (worldPositionStays)
			{
				t.position = source.transform.position;
				t.rotation = source.transform.rotation;
			}
			t.SetParent(parent, worldPositionStays);
			if (position.HasValue) t.position = position.Value;
			if (rotation.HasValue) t.rotation = rotation.Value;
			clone.SetActive(source.activeSelf);
			return (T)map[original];
		}

		// Destroy happens at the end of the current frame (or after t seconds).
		public static void Destroy(Object obj, float t = 0f)
		{
			if (IsNull(obj)) return;
			EngineLoop.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj)) return;
			EngineLoop.DestroyNow(obj);
		}

		// There are no scenes to unload here.
		public static void DontDestroyOnLoad(Object target) { }

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] all = FindObjectsOfType<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (GameObject go in EngineLoop.AllGameObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (go is T g) found.Add(g);
				foreach (Component c in go.m_Components)
					if (c is T tc) found.Add(tc);
			}
			return found.ToArray();
		}

		internal void MarkDestroyed() { m_Destroyed = true; }
	}

	// Copies a GameObject hierarchy the way Instantiate does: same components, serialized fields copied, references into the copied hierarchy pointed at the copies.
	static class Cloning
	{
		internal static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(source.name);
			clone.SetActive(false);
			var pairs = new List<KeyValuePair<Component, Component>>();
			Build(source, clone, map, pairs);
			foreach (var pair in pairs) CopyFields(pair.Key, pair.Value, map);
			return clone;
		}

		static void Build(GameObject source, GameObject clone, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			map[source] = clone;
			map[source.transform] = clone.transform;
			clone.tag = source.tag;
			((RectTransform)clone.transform).CopyFrom((RectTransform)source.transform);
			foreach (Component c in source.m_Components.ToArray())
			{
				if (c is Transform) continue;
				Component copy = clone.AddComponent(c.GetType());
				if (c is Behaviour b) ((Behaviour)copy).m_Enabled = b.m_Enabled;
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in source.transform.m_Children.ToArray())
			{
				var childClone = new GameObject(child.gameObject.name);
				childClone.SetActive(child.gameObject.activeSelf);
				childClone.transform.SetParent(clone.transform, false);
				Build(child.gameObject, childClone, map, pairs);
			}
		}

		static void CopyFields(Component source, Component clone, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!IsSerialized(f)) continue;
					f.SetValue(clone, Remap(f.GetValue(source), map));
				}
			}
		}

		internal static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			// Visibility and attributes alone decide here, whereas Unity also skips fields whose
			// type it can't serialize, such as dictionaries, so such a field is copied here but
			// left at its default by Unity.
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			switch (value)
			{
				case null:
					return null;
				case Object o:
					return map.TryGetValue(o, out Object mapped) ? mapped : o;
				// Listeners added at run time are not copied by Instantiate.
				case Events.UnityEventBase e:
					return Activator.CreateInstance(e.GetType(), true);
				case Array a:
					var array = (Array)a.Clone();
					for (int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i), map), i);
					return array;
				case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
					var copy = (IList)Activator.CreateInstance(value.GetType());
					foreach (object item in list) copy.Add(Remap(item, map));
					return copy;
				// Any other value, such as an instance of a [Serializable] class, stays the same
				// shared reference in the copy, whereas Unity gives the clone its own copy of such
				// data.
				default:
					return value;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public readonly string header;
		public HeaderAttribute(string header) { this.header = header; }
	}
}
