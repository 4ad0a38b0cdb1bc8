// Stand-in for UnityEngine.JsonUtility: Unity's serializer rules (public and [SerializeField] fields of [Serializable] types, no properties, no dictionaries, no nulls) on top of Newtonsoft.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	public static class JsonUtility
	{
		static readonly JsonSerializer s_Serializer = JsonSerializer.Create(new JsonSerializerSettings
		{
			ContractResolver = new UnityContractResolver(),
			ObjectCreationHandling = ObjectCreationHandling.Replace,
			ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
			// A value of the wrong type leaves the field as it was, as Unity does.
			Error = (sender, args) => args.ErrorContext.Handled = true,
		});

		public static string ToJson(object obj) => ToJson(obj, false);

		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null) return "";
			using (var text = new StringWriter())
			using (var writer = new JsonTextWriter(text) { Formatting = prettyPrint ? Formatting.Indented : Formatting.None, Indentation = 4 })
			{
				s_Serializer.Serialize(writer, obj);
				writer.Flush();
				return text.ToString();
			}
		}

		public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrEmpty(json)) return null;
			if (type == null) throw new ArgumentNullException(nameof(type));
			JToken token;
			try { token = JToken.Parse(json); }
			catch (JsonReaderException e) { throw new ArgumentException(e.Message, e); }
			if (!(token is JObject)) throw new ArgumentException("not a JSON object");
			// A type derived from UnityEngine.Object is created here like any other. Unity's
			// FromJson rejects such types with an ArgumentException and expects FromJsonOverwrite
			// for them.
			object result = Activator.CreateInstance(type, true);
			using (JsonReader reader = token.CreateReader()) s_Serializer.Populate(reader, result);
			if (!type.IsValueType) UnityRules.FillNulls(result, 0);
			return result;
		}
	}

	static class UnityRules
	{
		const int MaxDepth = 10;
		static readonly Dictionary<Type, bool> s_Recursive = new Dictionary<Type, bool>();

		// Fields in declaration order, base class first; the engine's own base classes are left out.
		static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();

		internal static List<FieldInfo> Fields(Type type)
		{
			lock (s_Fields)
			{
				if (!s_Fields.TryGetValue(type, out List<FieldInfo> fields)) s_Fields[type] = fields = CollectFields(type);
				return fields;
			}
		}

		static List<FieldInfo> CollectFields(Type type)
		{
			var chain = new List<Type>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType) && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				chain.Insert(0, t);
			var fields = new List<FieldInfo>();
			foreach (Type t in chain)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Cloning.IsSerialized(f) && IsSerializable(f.FieldType)) fields.Add(f);
			return fields;
		}

		internal static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			Type element = ElementType(t);
			if (element != null) return ElementType(element) == null && IsSerializable(element);
			return IsSerializableClass(t);
		}

		// Element type of a one-dimensional array or a List<T>, else null.
		internal static Type ElementType(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 ? t.GetElementType() : typeof(void);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
			return null;
		}

		// A [Serializable] class or struct of the game or the engine (not of the .NET library, such as Dictionary).
		internal static bool IsSerializableClass(Type t) =>
			t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters
			&& t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t);

		// Unity writes no nulls: an empty string, an empty list or a default object stands in.
		internal static object DefaultFor(Type t)
		{
			if (t == typeof(string)) return "";
			return DefaultObject(t);
		}

		static object DefaultObject(Type t)
		{
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (ElementType(t) != null) return Activator.CreateInstance(t);
			if (!t.IsValueType && IsSerializableClass(t) && !IsRecursive(t)) return Activator.CreateInstance(t, true);
			return null;
		}

		// Reading leaves no null object, list or array behind either.
		internal static void FillNulls(object obj, int depth)
		{
			if (obj == null || depth >= MaxDepth) return;
			foreach (FieldInfo f in Fields(obj.GetType()))
			{
				if (f.FieldType == typeof(string) || typeof(Object).IsAssignableFrom(f.FieldType)) continue;
				object value = f.GetValue(obj);
				if (value == null)
				{
					value = DefaultObject(f.FieldType);
					if (value == null) continue;
					f.SetValue(obj, value);
				}
				if (value is IList list)
				{
					foreach (object item in list)
						if (item != null && IsSerializableClass(item.GetType()) && !item.GetType().IsValueType) FillNulls(item, depth + 1);
				}
				else if (!f.FieldType.IsValueType && IsSerializableClass(f.FieldType)) FillNulls(value, depth + 1);
			}
		}

		// True when a default object of this type would hold another one of the same type, endlessly.
		static bool IsRecursive(Type t)
		{
			lock (s_Recursive)
			{
				if (s_Recursive.TryGetValue(t, out bool r)) return r;
				r = Reaches(t, t, new HashSet<Type>());
				s_Recursive[t] = r;
				return r;
			}
		}

		static bool Reaches(Type from, Type target, HashSet<Type> seen)
		{
			if (!seen.Add(from)) return false;
			foreach (FieldInfo f in Fields(from))
			{
				Type ft = f.FieldType;
				if (ft.IsValueType || ft == typeof(string) || ElementType(ft) != null || !IsSerializableClass(ft)) continue;
				if (ft == target || Reaches(ft, target, seen)) return true;
			}
			return false;
		}
	}

	sealed class UnityContractResolver : DefaultContractResolver
	{
		protected override List<MemberInfo> GetSerializableMembers(Type objectType) => UnityRules.Fields(objectType).ConvertAll(f => (MemberInfo)f);

		protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
		{
			JsonProperty p = base.CreateProperty(member, memberSerialization);
			var field = (FieldInfo)member;
			p.PropertyName = field.Name;
			p.Readable = true;
			p.Writable = true;
			p.Ignored = false;
			p.ValueProvider = new FieldValueProvider(field);
			if (typeof(Object).IsAssignableFrom(field.FieldType)) p.Converter = ObjectReferenceConverter.Instance;
			else if (UnityRules.ElementType(field.FieldType) is Type e && typeof(Object).IsAssignableFrom(e)) p.ItemConverter = ObjectReferenceConverter.Instance;
			return p;
		}

		protected override JsonObjectContract CreateObjectContract(Type objectType)
		{
			JsonObjectContract contract = base.CreateObjectContract(objectType);
			contract.DefaultCreator = () => Activator.CreateInstance(objectType, true);
			return contract;
		}

		sealed class FieldValueProvider : IValueProvider
		{
			readonly FieldInfo m_Field;
			public FieldValueProvider(FieldInfo field) { m_Field = field; }
			public object GetValue(object target) => m_Field.GetValue(target) ?? UnityRules.DefaultFor(m_Field.FieldType);
			public void SetValue(object target, object value) { m_Field.SetValue(target, value); }
		}
	}

	// A reference to an engine object is written as its id and not read back.
	sealed class ObjectReferenceConverter : JsonConverter
	{
		public static readonly ObjectReferenceConverter Instance = new ObjectReferenceConverter();

		public override bool CanConvert(Type objectType) => typeof(Object).IsAssignableFrom(objectType);

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			// Unity writes an engine object reference as an object holding its instanceID. This
			// stub writes the bare id, and 0 for a missing or destroyed object.
			writer.WriteValue(value is Object o && o ? o.GetInstanceID() : 0);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			JToken.Load(reader);
			return existingValue;
		}
	}
}
