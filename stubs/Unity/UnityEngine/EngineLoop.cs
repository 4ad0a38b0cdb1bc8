// Stand-in for Unity's player loop and UnityEngine.Time: runs frames on demand (lifecycle messages, Invoke, coroutines, end-of-frame destroys) and owns the frame thread's SynchronizationContext.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class Time
	{
		internal static double s_Time;
		internal static float s_DeltaTime;
		internal static float s_UnscaledDeltaTime;
		internal static float s_TimeScale = 1f;
		internal static int s_FrameCount;

		public static float time => (float)s_Time;
		public static float deltaTime => s_DeltaTime;
		public static float unscaledDeltaTime => s_UnscaledDeltaTime;
		public static int frameCount => s_FrameCount;

		public static float timeScale
		{
			get => s_TimeScale;
			set => s_TimeScale = value < 0f ? 0f : value;
		}
	}

	// The message methods a MonoBehaviour type declares (any access, no parameters), looked up once per type.
	internal sealed class MessageSet
	{
		public MethodInfo Awake, OnEnable, Start, FixedUpdate, Update, OnDisable, OnDestroy;

		static readonly Dictionary<Type, MessageSet> s_Cache = new Dictionary<Type, MessageSet>();

		internal static MessageSet For(Type type)
		{
			lock (s_Cache)
			{
				if (s_Cache.TryGetValue(type, out MessageSet set)) return set;
				set = new MessageSet
				{
					Awake = Find(type, "Awake"),
					OnEnable = Find(type, "OnEnable"),
					Start = Find(type, "Start"),
					FixedUpdate = Find(type, "FixedUpdate"),
					Update = Find(type, "Update"),
					OnDisable = Find(type, "OnDisable"),
					OnDestroy = Find(type, "OnDestroy"),
				};
				s_Cache[type] = set;
				return set;
			}
		}

		// The most derived declaration wins, as in Unity; UIBehaviour's own empty virtuals are skipped.
		static MethodInfo Find(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) return m.DeclaringType == typeof(EventSystems.UIBehaviour) ? null : m;
			}
			return null;
		}
	}

	public static class EngineLoop
	{
		sealed class InvokeEntry
		{
			public MonoBehaviour Owner;
			public string Name;
			public MethodInfo Method;
			public double Due;
			public float Rate;
			public bool Done;
		}

		sealed class FrameContext : SynchronizationContext
		{
			readonly ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>> m_Queue = new ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>>();
			internal int m_Thread = -1;

			public override void Post(SendOrPostCallback d, object state) { m_Queue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state)); }

			public override void Send(SendOrPostCallback d, object state)
			{
				if (Environment.CurrentManagedThreadId == m_Thread) { d(state); return; }
				using (var done = new ManualResetEventSlim())
				{
					Exception error = null;
					Post(_ =>
					{
						try { d(state); }
						catch (Exception e) { error = e; }
						finally { done.Set(); }
					}, null);
					done.Wait();
					if (error != null) throw error;
				}
			}

			public override SynchronizationContext CreateCopy() => this;

			// Runs what was posted before this frame's drain began; later posts wait for the next frame.
			internal void Drain()
			{
				int count = m_Queue.Count;
				for (int i = 0; i < count && m_Queue.TryDequeue(out var item); i++)
				{
					try { item.Key(item.Value); }
					catch (Exception e) { Debug.LogException(e); }
				}
			}

			internal void Clear() { while (m_Queue.TryDequeue(out _)) { } }
		}

		static readonly List<GameObject> s_GameObjects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_PendingStart = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> s_FixedUpdaters = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> s_Updaters = new List<MonoBehaviour>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> s_Destroys = new List<KeyValuePair<Object, double>>();
		static readonly ConcurrentQueue<Action> s_Completions = new ConcurrentQueue<Action>();
		static readonly FrameContext s_Context = new FrameContext();
		static bool s_InUpdatePhase;

		// Plug-in stand-ins (tweens) tick here with the scaled delta time.
		public static event Action<float> OnFrame;

		public static void InstallContext()
		{
			s_Context.m_Thread = Environment.CurrentManagedThreadId;
			SynchronizationContext.SetSynchronizationContext(s_Context);
		}

		public static void Run(float seconds, float deltaTime = 1f / 30f)
		{
			int frames = Math.Max(0, (int)Math.Ceiling(seconds / deltaTime - 1e-4));
			for (int i = 0; i < frames; i++) Frame(deltaTime);
		}

		public static void Frame(float deltaTime = 1f / 30f)
		{
			Time.s_UnscaledDeltaTime = deltaTime;
			// No cap is applied here, so Frame(1f) gives a deltaTime of 1; Unity clamps deltaTime
			// to Time.maximumDeltaTime, which is a third of a second by default.
			Time.s_DeltaTime = deltaTime * Time.s_TimeScale;
			Time.s_Time += Time.s_DeltaTime;
			Time.s_FrameCount++;
			s_InUpdatePhase = true;

			RunCompletions();
			RunStarts();
			// FixedUpdate runs exactly once per Frame here, with that frame's delta. Unity runs it
			// on its own fixed timestep instead, zero or more times per rendered frame.
			RunUpdates(s_FixedUpdaters, m => m.FixedUpdate);
			RunUpdates(s_Updaters, m => m.Update);
			RunInvokes();
			RunCoroutines(false);
			Action<float> onFrame = OnFrame;
			if (onFrame != null)
				foreach (Action<float> handler in onFrame.GetInvocationList())
				{
					try { handler(Time.s_DeltaTime); }
					catch (Exception e) { Debug.LogException(e); }
				}

			s_InUpdatePhase = false;
			RunCoroutines(true);
			RunDestroys();
			s_Context.Drain();
		}

		// Destroys every object and clears time, pending calls and the PlayerPrefs cache (for tests).
		public static void Reset()
		{
			foreach (GameObject go in AllGameObjects())
				if (go.transform.m_Parent == null) DestroyNow(go);
			s_GameObjects.Clear();
			s_PendingStart.Clear();
			s_FixedUpdaters.Clear();
			s_Updaters.Clear();
			s_Invokes.Clear();
			lock (s_Coroutines) s_Coroutines.Clear();
			s_Destroys.Clear();
			s_Context.Clear();
			Time.s_Time = 0;
			Time.s_DeltaTime = Time.s_UnscaledDeltaTime = 0f;
			Time.s_TimeScale = 1f;
			Time.s_FrameCount = 0;
			PlayerPrefs.ResetCache();
			lock (AndroidJavaObject.Calls) AndroidJavaObject.Calls.Clear();
		}

		// ---- objects and lifecycle ----

		internal static void RegisterGameObject(GameObject go) { s_GameObjects.Add(go); }

		internal static GameObject[] AllGameObjects()
		{
			s_GameObjects.RemoveAll(g => g.m_Destroyed);
			return s_GameObjects.ToArray();
		}

		internal static void Register(MonoBehaviour mb)
		{
			MessageSet m = mb.m_Messages = MessageSet.For(mb.GetType());
			if (m.FixedUpdate != null) s_FixedUpdaters.Add(mb);
			if (m.Update != null) s_Updaters.Add(mb);
		}

		static void Call(MonoBehaviour mb, MethodInfo m)
		{
			if (m == null || mb.m_Destroyed) return;
			try
			{
				if (m.Invoke(mb, null) is IEnumerator routine && mb.isActiveAndEnabled) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
		}

		// The GameObject became active in the hierarchy, or the behaviour was enabled: Awake once, then OnEnable.
		internal static void Activate(MonoBehaviour mb)
		{
			if (mb.m_Destroyed) return;
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Call(mb, mb.m_Messages.Awake);
				if (mb.m_Destroyed || !mb.gameObject.activeInHierarchy) return;
			}
			if (mb.m_Enabled && !mb.m_OnEnableCalled)
			{
				mb.m_OnEnableCalled = true;
				Call(mb, mb.m_Messages.OnEnable);
				if (!mb.m_Started) s_PendingStart.Add(mb);
			}
		}

		internal static void Disable(MonoBehaviour mb)
		{
			if (!mb.m_OnEnableCalled) return;
			mb.m_OnEnableCalled = false;
			Call(mb, mb.m_Messages.OnDisable);
		}

		static List<GameObject> Subtree(GameObject root)
		{
			var list = new List<GameObject>();
			var stack = new Stack<Transform>();
			stack.Push(root.transform);
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				list.Add(t.gameObject);
				for (int i = t.m_Children.Count - 1; i >= 0; i--) stack.Push(t.m_Children[i]);
			}
			return list;
		}

		// Applies a change of active flag or parent, then sends Awake/OnEnable or OnDisable to what it turned on or off.
		internal static void ChangeHierarchy(GameObject root, Action change)
		{
			change();
			foreach (GameObject go in Subtree(root))
			{
				if (go.m_Destroyed) continue;
				foreach (Component c in go.m_Components.ToArray())
				{
					if (!(c is MonoBehaviour mb)) continue;
					if (go.activeInHierarchy) Activate(mb);
					else
					{
						Disable(mb);
						StopCoroutines(mb);
					}
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			s_Destroys.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + Math.Max(0f, delay)));
		}

		internal static void DestroyNow(Object obj)
		{
			switch (obj)
			{
				case GameObject go:
					DestroyGameObject(go);
					break;
				// Destroying a Transform is silently ignored here, while Unity refuses it and logs
				// an error.
				case Transform _:
					// A transform goes only with its object.
					break;
				case Component c:
					if (c is MonoBehaviour mb) Retire(mb);
					c.gameObject.RemoveComponent(c);
					c.MarkDestroyed();
					break;
				default:
					obj.MarkDestroyed();
					break;
			}
		}

		static void Retire(MonoBehaviour mb)
		{
			Disable(mb);
			if (mb.m_Awoken) Call(mb, mb.m_Messages.OnDestroy);
			StopCoroutines(mb);
			CancelInvokes(mb, null);
		}

		static void DestroyGameObject(GameObject root)
		{
			if (root.m_Destroyed) return;
			List<GameObject> all = Subtree(root);
			foreach (GameObject go in all)
				foreach (Component c in go.m_Components.ToArray())
					if (c is MonoBehaviour mb) Disable(mb);
			foreach (GameObject go in all)
				foreach (Component c in go.m_Components.ToArray())
					if (c is MonoBehaviour mb) Retire(mb);
			foreach (GameObject go in all)
			{
				foreach (Component c in go.m_Components) c.MarkDestroyed();
				go.MarkDestroyed();
			}
			Transform t = root.transform;
			t.m_Parent?.m_Children.Remove(t);
			t.m_Parent = null;
		}

		// ---- frame phases ----

		static void RunCompletions()
		{
			int count = s_Completions.Count;
			for (int i = 0; i < count && s_Completions.TryDequeue(out Action a); i++)
			{
				try { a(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}

		internal static void EnqueueCompletion(Action completion) { s_Completions.Enqueue(completion); }

		static void RunStarts()
		{
			while (s_PendingStart.Count > 0)
			{
				MonoBehaviour[] batch = s_PendingStart.ToArray();
				s_PendingStart.Clear();
				foreach (MonoBehaviour mb in batch)
				{
					if (mb.m_Destroyed || mb.m_Started || !mb.m_OnEnableCalled) continue;
					mb.m_Started = true;
					Call(mb, mb.m_Messages.Start);
				}
			}
		}

		static void RunUpdates(List<MonoBehaviour> list, Func<MessageSet, MethodInfo> message)
		{
			list.RemoveAll(b => b.m_Destroyed);
			foreach (MonoBehaviour mb in list.ToArray())
				if (!mb.m_Destroyed && mb.m_Started && mb.m_OnEnableCalled) Call(mb, message(mb.m_Messages));
		}

		internal static void AddInvoke(MonoBehaviour owner, string name, MethodInfo method, float delay, float repeatRate)
		{
			s_Invokes.Add(new InvokeEntry { Owner = owner, Name = name, Method = method, Due = Time.s_Time + delay, Rate = repeatRate });
		}

		internal static void CancelInvokes(MonoBehaviour owner, string name)
		{
			foreach (InvokeEntry e in s_Invokes)
				if (e.Owner == (object)owner && (name == null || e.Name == name)) e.Done = true;
		}

		internal static bool IsInvoking(MonoBehaviour owner, string name)
		{
			foreach (InvokeEntry e in s_Invokes)
				if (!e.Done && e.Owner == (object)owner && (name == null || e.Name == name)) return true;
			return false;
		}

		// Invokes run on scaled time, at most once per entry and frame, until the owner is destroyed or they are cancelled.
		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (e.Done) continue;
				if (e.Owner.m_Destroyed) { e.Done = true; continue; }
				if (Time.s_Time < e.Due - 1e-5) continue;
				if (e.Rate > 0f) e.Due += e.Rate;
				else e.Done = true;
				try { e.Method.Invoke(e.Owner, null); }
				catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
			}
			s_Invokes.RemoveAll(e => e.Done);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { m_Owner = owner };
			c.m_Stack.Push(routine);
			lock (s_Coroutines) s_Coroutines.Add(c);
			Step(c);
			return c;
		}

		// A coroutine that belongs to no object (used by the await adapters).
		internal static void StartDetached(IEnumerator routine) { StartCoroutine(null, routine); }

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			lock (s_Coroutines)
				foreach (Coroutine c in s_Coroutines)
					if (c.m_Owner == (object)owner) c.m_Done = true;
		}

		// Runs the routine up to its next yield; a yielded IEnumerator runs nested at once.
		static void Step(Coroutine c)
		{
			while (!c.m_Done)
			{
				IEnumerator top = c.m_Stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogException(e);
					c.m_Done = true;
					return;
				}
				if (c.m_Done) return;
				if (!moved)
				{
					c.m_Stack.Pop();
					if (c.m_Stack.Count == 0) c.m_Done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested)
				{
					c.m_Stack.Push(nested);
					continue;
				}
				c.m_Waiting = y;
				c.m_WaitFrame = Time.s_FrameCount;
				if (y is WaitForSeconds ws) c.m_WaitUntil = Time.s_Time + ws.m_Seconds;
				else if (y is WaitForEndOfFrame && !s_InUpdatePhase) c.m_WaitFrame++;
				return;
			}
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			if (c.m_Waiting is WaitForEndOfFrame) return endOfFrame && Time.s_FrameCount >= c.m_WaitFrame;
			if (endOfFrame || Time.s_FrameCount <= c.m_WaitFrame) return false;
			switch (c.m_Waiting)
			{
				case WaitForSeconds _: return Time.s_Time >= c.m_WaitUntil - 1e-5;
				case Coroutine other: return other.m_Done;
				case AsyncOperation op: return op.isDone;
				default: return true;
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			Coroutine[] running;
			lock (s_Coroutines) running = s_Coroutines.ToArray();
			foreach (Coroutine c in running)
			{
				if (c.m_Done) continue;
				if (c.m_Owner != null && (c.m_Owner.m_Destroyed || !c.m_Owner.gameObject.activeInHierarchy))
				{
					c.m_Done = true;
					continue;
				}
				if (Ready(c, endOfFrame)) Step(c);
			}
			lock (s_Coroutines) s_Coroutines.RemoveAll(c => c.m_Done);
		}

		static void RunDestroys()
		{
			if (s_Destroys.Count == 0) return;
			var due = new List<Object>();
			s_Destroys.RemoveAll(d =>
			{
				if (d.Value > Time.s_Time + 1e-5) return false;
				due.Add(d.Key);
				return true;
			});
			foreach (Object o in due)
				if (!o.m_Destroyed) DestroyNow(o);
		}
	}
}
