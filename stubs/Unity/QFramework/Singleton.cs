// Stand-in for QFramework's Singleton<T> and MonoSingleton<T>.
using System;
using UnityEngine;

namespace QFramework
{
	public abstract class Singleton<T> where T : Singleton<T>
	{
		protected static T mInstance;

		public static T Instance
		{
			get
			{
				if (mInstance == null)
				{
					mInstance = (T)Activator.CreateInstance(typeof(T), true);
					mInstance.OnSingletonInit();
				}
				return mInstance;
			}
		}

		public virtual void OnSingletonInit()
		{
		}

		public virtual void Dispose()
		{
			mInstance = null;
		}
	}

	public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
	{
		protected static T mInstance;

		/// <summary>The one T in the scene, or a new GameObject named after T that holds it.</summary>
		public static T Instance
		{
			get
			{
				if (mInstance == null)
				{
					mInstance = FindObjectOfType<T>();
					if (mInstance == null)
					{
						mInstance = new GameObject(typeof(T).Name).AddComponent<T>();
					}
					mInstance.OnSingletonInit();
				}
				return mInstance;
			}
		}

		public virtual void OnSingletonInit()
		{
		}

		public virtual void Dispose()
		{
			Destroy(gameObject);
			mInstance = null;
		}
	}
}
