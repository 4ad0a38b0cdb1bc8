using System;
using System.Collections.Generic;
using QFramework;

/// <summary>
/// Keeps one view model of each type, made the first time it is asked for, and shared by the
/// panels and the code that fills them.
/// </summary>
public static class VmCenter
{
	private static readonly Dictionary<Type, VmBase> sVms = new Dictionary<Type, VmBase>();

	public static T GetVm<T>() where T : VmBase, new()
	{
		VmBase vm;
		if (!sVms.TryGetValue(typeof(T), out vm))
		{
			vm = new T();
			sVms[typeof(T)] = vm;
		}

		return (T)vm;
	}
}

namespace QFramework.Example
{
	/// <summary>
	/// The same view model store as the global VmCenter.
	/// </summary>
	public static class VmCenter
	{
		public static T GetVm<T>() where T : VmBase, new()
		{
			return global::VmCenter.GetVm<T>();
		}
	}
}
