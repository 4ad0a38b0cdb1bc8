// Stand-in for QFramework's extension methods and SerializeHelper.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace QFramework
{
	public static class ObjectExtension
	{
		public static bool IsNull<T>(this T selfObj) where T : class
		{
			return null == selfObj;
		}

		public static bool IsNotNull<T>(this T selfObj) where T : class
		{
			return null != selfObj;
		}
	}

	public static class StringExtention
	{
		public static bool IsNullOrEmpty(this string selfStr)
		{
			return string.IsNullOrEmpty(selfStr);
		}

		public static bool IsNotNullAndEmpty(this string selfStr)
		{
			return !string.IsNullOrEmpty(selfStr);
		}
	}

	public static class DictionaryExtension
	{
		public static void AddRange<K, V>(this Dictionary<K, V> dict, Dictionary<K, V> addInDict, bool replaceExisted = false)
		{
			foreach (KeyValuePair<K, V> pair in addInDict)
			{
				if (replaceExisted || !dict.ContainsKey(pair.Key))
				{
					dict[pair.Key] = pair.Value;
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
		public static T SetLocalScaleX<T>(this T selfComponent, float x) where T : Component
		{
			Vector3 scale = selfComponent.transform.localScale;
			scale.x = x;
			selfComponent.transform.localScale = scale;
			return selfComponent;
		}

		public static T SetLocalScaleY<T>(this T selfComponent, float y) where T : Component
		{
			Vector3 scale = selfComponent.transform.localScale;
			scale.y = y;
			selfComponent.transform.localScale = scale;
			return selfComponent;
		}

		public static T SetLocalScaleZ<T>(this T selfComponent, float z) where T : Component
		{
			Vector3 scale = selfComponent.transform.localScale;
			scale.z = z;
			selfComponent.transform.localScale = scale;
			return selfComponent;
		}

		public static T LocalPositionX<T>(this T selfComponent, float x) where T : Component
		{
			Vector3 position = selfComponent.transform.localPosition;
			position.x = x;
			selfComponent.transform.localPosition = position;
			return selfComponent;
		}

		public static Vector3 GetPosition<T>(this T selfComponent) where T : Component
		{
			return selfComponent.transform.position;
		}
	}

	public static class RectTransformExtension
	{
		public static RectTransform SetSizeHeight(this RectTransform selfRectTrans, float height)
		{
			Vector2 size = selfRectTrans.sizeDelta;
			size.y = height;
			selfRectTrans.sizeDelta = size;
			return selfRectTrans;
		}
	}
}
