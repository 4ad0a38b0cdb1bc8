// Stand-in for GameFramework's finite state machines: FsmState<T>, IFsm<T> and the FSM manager.
using System;
using System.Collections.Generic;

namespace GameFramework.Fsm
{
	public interface IFsm<T> where T : class
	{
		void Start(Type stateType);
	}

	public interface IFsmManager
	{
		IFsm<T> CreateFsm<T>(params FsmState<T>[] states) where T : class;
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

		// Nothing shuts the machine down here, so a state is only left for another one.
		protected virtual void OnLeave(IFsm<T> fsm, bool isShutdown)
		{
		}

		protected void ChangeState(IFsm<T> fsm, Type stateType)
		{
			((Fsm<T>)fsm).ChangeState(stateType);
		}

		internal void Init(IFsm<T> fsm) { OnInit(fsm); }
		internal void Enter(IFsm<T> fsm) { OnEnter(fsm); }
		internal void Update(IFsm<T> fsm, float elapseSeconds, float realElapseSeconds) { OnUpdate(fsm, elapseSeconds, realElapseSeconds); }
		internal void Leave(IFsm<T> fsm) { OnLeave(fsm, false); }
	}

	internal abstract class FsmBase
	{
		internal abstract void Update(float elapseSeconds, float realElapseSeconds);
	}

	internal sealed class Fsm<T> : FsmBase, IFsm<T> where T : class
	{
		private readonly Dictionary<Type, FsmState<T>> mStates = new Dictionary<Type, FsmState<T>>();

		/// <summary>
		/// GameFramework throws its own exception for an empty state array or a repeated state
		/// type, while this accepts an empty array and a repeat fails in Dictionary.Add.
		/// </summary>
		public Fsm(FsmState<T>[] states)
		{
			foreach (FsmState<T> state in states)
			{
				mStates.Add(state.GetType(), state);
			}
			foreach (FsmState<T> state in states)
			{
				state.Init(this);
			}
		}

		private FsmState<T> CurrentState { get; set; }

		private FsmState<T> GetState(Type stateType)
		{
			if (stateType == null || !mStates.TryGetValue(stateType, out FsmState<T> state))
			{
				throw new InvalidOperationException("no state " + stateType);
			}
			return state;
		}

		public void Start(Type stateType)
		{
			if (CurrentState != null)
			{
				throw new InvalidOperationException("already started");
			}
			CurrentState = GetState(stateType);
			CurrentState.Enter(this);
		}

		/// <summary>Leaves the current state and enters the next one at once, also from inside OnEnter or OnUpdate.</summary>
		internal void ChangeState(Type stateType)
		{
			if (CurrentState == null)
			{
				throw new InvalidOperationException("not started");
			}
			FsmState<T> state = GetState(stateType);
			CurrentState.Leave(this);
			CurrentState = state;
			CurrentState.Enter(this);
		}

		internal override void Update(float elapseSeconds, float realElapseSeconds)
		{
			CurrentState?.Update(this, elapseSeconds, realElapseSeconds);
		}
	}

	internal sealed class FsmManager : GameFrameworkModule, IFsmManager
	{
		private readonly List<FsmBase> mFsms = new List<FsmBase>();

		/// <summary>
		/// Each call adds another machine, even for the same T, while GameFramework throws when an
		/// FSM with that owner type and name already exists.
		/// </summary>
		public IFsm<T> CreateFsm<T>(params FsmState<T>[] states) where T : class
		{
			Fsm<T> fsm = new Fsm<T>(states);
			mFsms.Add(fsm);
			return fsm;
		}

		internal override void Update(float elapseSeconds, float realElapseSeconds)
		{
			foreach (FsmBase fsm in mFsms.ToArray())
			{
				fsm.Update(elapseSeconds, realElapseSeconds);
			}
		}
	}
}
