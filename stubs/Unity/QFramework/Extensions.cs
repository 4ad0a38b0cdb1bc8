// Stand-in for QFramework's extension methods and SerializeHelper.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace QFramework
{
	public static class ObjectExtension
	{
		public static bool IsNull<T>(this T value) where T : class
		{
			return null == value;
		}

		public static bool IsNotNull<T>(this T value) where T : class
		{
			return null != value;
		}
	}

	public static class StringExtention
	{
		public static bool IsNullOrEmpty(this string text)
		{
			return string.IsNullOrEmpty(text);
		}

		public static bool IsNotNullAndEmpty(this string text)
		{
			return !string.IsNullOrEmpty(text);
		}
	}

	public static class DictionaryExtension
	{
		public static void AddRange<K, V>(this Dictionary<K, V> target, Dictionary<K, V> source, bool overwrite = false)
		{
			foreach (KeyValuePair<K, V> pair in source)
			{
				if (overwrite || !target.ContainsKey(pair.Key))
				{
					target[pair.Key] = pair.Value;
				}
			}
		}
	}

	public static class SerializeHelper
	{
		public static string ToJson(object obj)
		{
			return JsonConvert.SerializeObject(obj);
		}
	}
}

// QFramework's extensions on Unity components sit in UnityEngine here, where files that import only UnityEngine (ButtonScal) find them.
namespace UnityEngine
{
	public static class TransformExtension
	{
		public static T SetLocalScaleX<T>(this T component, float x) where T : Component
		{
			Vector3 scale = component.transform.localScale;
			scale.x = x;
			component.transform.localScale = scale;
			return component;
		}

		public static T SetLocalScaleY<T>(this T component, float y) where T : Component
		{
			Vector3 scale = component.transform.localScale;
			scale.y = y;
			component.transform.localScale = scale;
			return component;
		}

		public static T SetLocalScaleZ<T>(this T component, float z) where T : Component
		{
			Vector3 scale = component.transform.localScale;
			scale.z = z;
			component.transform.localScale = scale;
			return component;
		}

		public static T LocalPositionX<T>(this T component, float x) where T : Component
		{
			Vector3 position = component.transform.localPosition;
			position.x = x;
			component.transform.localPosition = position;
			return component;
		}

		public static Vector3 GetPosition<T>(this T component) where T : Component
		{
			return component.transform.position;
		}
	}

	public static class RectTransformExtension
	{
		public static RectTransform SetSizeHeight(this RectTransform rectTransform, float height)
		{
			Vector2 size = rectTransform.sizeDelta;
			size.y = height;
			rectTransform.sizeDelta = size;
			return rectTransform;
		}
	}
}
