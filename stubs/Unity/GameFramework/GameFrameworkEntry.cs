// Stand-in for GameFramework's entry: creates the modules a caller asks for, ticks them and shuts them down.
using System;
using System.Collections.Generic;

namespace GameFramework
{
	internal abstract class GameFrameworkModule
	{
		internal abstract void Update(float elapseSeconds, float realElapseSeconds);

		internal abstract void Shutdown();
	}

	public static class GameFrameworkEntry
	{
		private static readonly List<GameFrameworkModule> mModules = new List<GameFrameworkModule>();

		/// <summary>Gets the module for an interface such as IFsmManager, creating it (FsmManager) on first use.</summary>
		public static T GetModule<T>() where T : class
		{
			Type interfaceType = typeof(T);
			Type moduleType = interfaceType.Assembly.GetType(interfaceType.Namespace + "." + interfaceType.Name.Substring(1));
			foreach (GameFrameworkModule module in mModules)
			{
				if (module.GetType() == moduleType)
				{
					return module as T;
				}
			}
			if (!interfaceType.IsInterface || moduleType == null)
			{
				throw new InvalidOperationException("Can not find Game Framework module type " + interfaceType.FullName);
			}
			GameFrameworkModule created = (GameFrameworkModule)Activator.CreateInstance(moduleType, true);
			mModules.Add(created);
			return created as T;
		}

		public static void Update(float elapseSeconds, float realElapseSeconds)
		{
			foreach (GameFrameworkModule module in mModules.ToArray())
			{
				module.Update(elapseSeconds, realElapseSeconds);
			}
		}

		public static void Shutdown()
		{
			for (int i = mModules.Count - 1; i >= 0; i--)
			{
				mModules[i].Shutdown();
			}
			mModules.Clear();
		}
	}
}

namespace GameFramework.Event
{
	internal static class NamespaceStandIn
	{
	}
}

namespace GameFramework.Resource
{
	internal static class NamespaceStandIn
	{
	}
}

namespace GameFramework.ObjectPool
{
	internal static class NamespaceStandIn
	{
	}
}
