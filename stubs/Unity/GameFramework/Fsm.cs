// Stand-in for GameFramework's finite state machines: FsmState<T>, IFsm<T> and the FSM manager.
using System;
using System.Collections.Generic;

namespace GameFramework.Fsm
{
	public interface IFsm<T> where T : class
	{
		string Name { get; }

		T Owner { get; }

		FsmState<T> CurrentState { get; }

		float CurrentStateTime { get; }

		bool IsRunning { get; }

		void Start(Type stateType);

		bool HasState(Type stateType);
	}

	public interface IFsmManager
	{
		IFsm<T> CreateFsm<T>(string name, T owner, params FsmState<T>[] states) where T : class;

		void DestroyFsm<T>(IFsm<T> fsm) where T : class;
	}

	public abstract class FsmState<T> where T : class
	{
		protected virtual void OnInit(IFsm<T> fsm)
		{
		}

		protected virtual void OnEnter(IFsm<T> fsm)
		{
		}

		protected virtual void OnUpdate(IFsm<T> fsm, float elapseSeconds, float realElapseSeconds)
		{
		}

		protected virtual void OnLeave(IFsm<T> fsm, bool isShutdown)
		{
		}

		protected virtual void OnDestroy(IFsm<T> fsm)
		{
		}

		protected void ChangeState<TState>(IFsm<T> fsm) where TState : FsmState<T>
		{
			ChangeState(fsm, typeof(TState));
		}

		protected void ChangeState(IFsm<T> fsm, Type stateType)
		{
			((Fsm<T>)fsm).ChangeState(stateType);
		}

		internal void Init(IFsm<T> fsm) { OnInit(fsm); }
		internal void Enter(IFsm<T> fsm) { OnEnter(fsm); }
		internal void Update(IFsm<T> fsm, float elapseSeconds, float realElapseSeconds) { OnUpdate(fsm, elapseSeconds, realElapseSeconds); }
		internal void Leave(IFsm<T> fsm, bool isShutdown) { OnLeave(fsm, isShutdown); }
		internal void Destroy(IFsm<T> fsm) { OnDestroy(fsm); }
	}

	internal abstract class FsmBase
	{
		internal abstract void Update(float elapseSeconds, float realElapseSeconds);

		internal abstract void Shutdown();
	}

	internal sealed class Fsm<T> : FsmBase, IFsm<T> where T : class
	{
		private readonly Dictionary<Type, FsmState<T>> mStates = new Dictionary<Type, FsmState<T>>();

		public Fsm(string name, T owner, FsmState<T>[] states)
		{
			Name = name ?? string.Empty;
			Owner = owner;
			foreach (FsmState<T> state in states)
			{
				mStates.Add(state.GetType(), state);
			}
			foreach (FsmState<T> state in states)
			{
				state.Init(this);
			}
		}

		public string Name { get; }

		public T Owner { get; }

		public FsmState<T> CurrentState { get; private set; }

		public float CurrentStateTime { get; private set; }

		public bool IsRunning
		{
			get { return CurrentState != null; }
		}

		public bool HasState(Type stateType)
		{
			return mStates.ContainsKey(stateType);
		}

		private FsmState<T> GetState(Type stateType)
		{
			if (stateType == null || !mStates.TryGetValue(stateType, out FsmState<T> state))
			{
				throw new InvalidOperationException("FSM '" + Name + "' can not find state '" + stateType + "'.");
			}
			return state;
		}

		public void Start(Type stateType)
		{
			if (IsRunning)
			{
				throw new InvalidOperationException("FSM is running, can not start again.");
			}
			FsmState<T> state = GetState(stateType);
			CurrentStateTime = 0f;
			CurrentState = state;
			CurrentState.Enter(this);
		}

		/// <summary>Leaves the current state and enters the next one at once, also from inside OnEnter or OnUpdate.</summary>
		internal void ChangeState(Type stateType)
		{
			if (CurrentState == null)
			{
				throw new InvalidOperationException("Current state is invalid.");
			}
			FsmState<T> state = GetState(stateType);
			CurrentState.Leave(this, false);
			CurrentStateTime = 0f;
			CurrentState = state;
			CurrentState.Enter(this);
		}

		internal override void Update(float elapseSeconds, float realElapseSeconds)
		{
			if (CurrentState == null)
			{
				return;
			}
			CurrentStateTime += elapseSeconds;
			CurrentState.Update(this, elapseSeconds, realElapseSeconds);
		}

		internal override void Shutdown()
		{
			if (CurrentState != null)
			{
				CurrentState.Leave(this, true);
				CurrentState = null;
			}
			foreach (FsmState<T> state in mStates.Values)
			{
				state.Destroy(this);
			}
			mStates.Clear();
		}
	}

	internal sealed class FsmManager : GameFrameworkModule, IFsmManager
	{
		private readonly List<FsmBase> mFsms = new List<FsmBase>();

		public IFsm<T> CreateFsm<T>(string name, T owner, params FsmState<T>[] states) where T : class
		{
			Fsm<T> fsm = new Fsm<T>(name, owner, states);
			mFsms.Add(fsm);
			return fsm;
		}

		public void DestroyFsm<T>(IFsm<T> fsm) where T : class
		{
			Fsm<T> instance = (Fsm<T>)fsm;
			if (mFsms.Remove(instance))
			{
				instance.Shutdown();
			}
		}

		internal override void Update(float elapseSeconds, float realElapseSeconds)
		{
			foreach (FsmBase fsm in mFsms.ToArray())
			{
				fsm.Update(elapseSeconds, realElapseSeconds);
			}
		}

		internal override void Shutdown()
		{
			for (int i = mFsms.Count - 1; i >= 0; i--)
			{
				mFsms[i].Shutdown();
			}
			mFsms.Clear();
		}
	}
}
