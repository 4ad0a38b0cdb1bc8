// Stand-in for UnityEngine.MonoBehaviour (Invoke by method name, coroutines) and the yield instructions (WaitForSeconds, WaitForEndOfFrame, Coroutine, AsyncOperation).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		// Lifecycle state, driven by EngineLoop.
		internal bool m_Awoken;
		internal bool m_OnEnableCalled;
		internal bool m_Started;
		internal MessageSet m_Messages;

		public void Invoke(string methodName, float time) { Schedule(methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Schedule(methodName, time, repeatRate); }

		void Schedule(string methodName, float time, float repeatRate)
		{
			MethodInfo m = FindMethod(methodName);
			if (m == null)
			{
				Debug.LogError("Invoke: no method " + methodName);
				return;
			}
			EngineLoop.AddInvoke(this, methodName, m, Math.Max(0f, time), repeatRate);
		}

		internal MethodInfo FindMethod(string methodName)
		{
			for (Type t = GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) return m;
			}
			return null;
		}

		public void CancelInvoke() { EngineLoop.CancelInvokes(this, null); }
		public void CancelInvoke(string methodName) { EngineLoop.CancelInvokes(this, methodName); }
		public bool IsInvoking() => EngineLoop.IsInvoking(this, null);
		public bool IsInvoking(string methodName) => EngineLoop.IsInvoking(this, methodName);

		/// <summary>
		/// An inactive object gets null here with nothing logged, unlike Unity, which also logs an
		/// error saying the coroutine couldn't be started because the game object is inactive.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// An inactive object runs no coroutine.
			if (m_GameObject == null || !m_GameObject.activeInHierarchy) return null;
			return EngineLoop.StartCoroutine(this, routine);
		}
	}

	public class YieldInstruction { }

	// Waits in scaled game time.
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal readonly System.Collections.Generic.Stack<IEnumerator> m_Stack = new System.Collections.Generic.Stack<IEnumerator>();
		internal object m_Waiting;
		internal int m_WaitFrame;
		internal double m_WaitUntil;
		internal bool m_Done;

		internal Coroutine() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		Action<AsyncOperation> m_Completed;

		public bool isDone { get; private set; }

		// A handler added after completion runs at once, as in Unity.
		public event Action<AsyncOperation> completed
		{
			add { if (isDone) value(this); else m_Completed += value; }
			remove { m_Completed -= value; }
		}

		internal void Complete()
		{
			isDone = true;
			Action<AsyncOperation> handlers = m_Completed;
			m_Completed = null;
			if (handlers == null) return;
			foreach (Action<AsyncOperation> h in handlers.GetInvocationList())
			{
				try { h(this); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}
	}
}
