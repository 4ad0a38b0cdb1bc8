using System;
using System.Collections.Generic;
using UnityEngine;

namespace CL
{
	/// <summary>
	/// An object that is used again instead of being destroyed: Restore hides it and puts it back in
	/// the pool of its type, and Spawn takes one from there (shown again) or makes a new one.
	/// </summary>
	public class PoolObj : MonoBehaviour
	{
		private static readonly Dictionary<Type, List<PoolObj>> sPools = new Dictionary<Type, List<PoolObj>>();

		private static List<PoolObj> PoolOf(Type type)
		{
			List<PoolObj> pool;
			if (!sPools.TryGetValue(type, out pool))
			{
				pool = new List<PoolObj>();
				sPools[type] = pool;
			}

			return pool;
		}

		public static T Spawn<T>(Transform parent) where T : PoolObj
		{
			List<PoolObj> pool = PoolOf(typeof(T));
			if (pool.Count > 0)
			{
				PoolObj obj = pool[pool.Count - 1];
				pool.RemoveAt(pool.Count - 1);
				obj.gameObject.SetActive(true);
				return (T)obj;
			}

			return PrefabStandIn.Create<T>(null, parent);
		}

		protected virtual void Awake()
		{
		}

		protected virtual void Start()
		{
		}

		protected virtual void FixedUpdate()
		{
		}

		protected virtual void OnDestroy()
		{
			PoolOf(GetType()).Remove(this);
		}

		public void Restore()
		{
			gameObject.SetActive(false);
			List<PoolObj> pool = PoolOf(GetType());
			if (!pool.Contains(this))
			{
				pool.Add(this);
			}
		}
	}
}
