// Stand-in for GameFramework's entry: creates the modules a caller asks for and ticks them.
using System.Collections.Generic;

namespace GameFramework
{
	internal abstract class GameFrameworkModule
	{
		internal abstract void Update(float elapseSeconds, float realElapseSeconds);
	}

	public static class GameFrameworkEntry
	{
		private static readonly List<GameFrameworkModule> mModules = new List<GameFrameworkModule>();

		/// <summary>Gets the FSM manager or the procedure manager, made on first use.</summary>
		public static T GetModule<T>() where T : class
		{
			foreach (GameFrameworkModule module in mModules)
			{
				if (module is T found)
				{
					return found;
				}
			}
			GameFrameworkModule created = typeof(T) == typeof(Fsm.IFsmManager) ? new Fsm.FsmManager() : new Procedure.ProcedureManager();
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
