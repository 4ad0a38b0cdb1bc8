// Stand-in for QFramework's TypeEventSystem: events keyed by their type.
using System;
using System.Collections.Generic;

namespace QFramework
{
	public static class TypeEventSystem
	{
		private static readonly Dictionary<Type, Delegate> mHandlers = new Dictionary<Type, Delegate>();

		public static void Register<T>(Action<T> onReceive)
		{
			mHandlers.TryGetValue(typeof(T), out Delegate handlers);
			mHandlers[typeof(T)] = Delegate.Combine(handlers, onReceive);
		}

		public static void UnRegister<T>(Action<T> onReceive)
		{
			if (mHandlers.TryGetValue(typeof(T), out Delegate handlers))
			{
				mHandlers[typeof(T)] = Delegate.Remove(handlers, onReceive);
			}
		}

		public static void Send<T>() where T : new()
		{
			Send(new T());
		}

		public static void Send<T>(T e)
		{
			if (mHandlers.TryGetValue(typeof(T), out Delegate handlers))
			{
				(handlers as Action<T>)?.Invoke(e);
			}
		}
	}
}
