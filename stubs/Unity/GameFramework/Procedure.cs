// Stand-in for GameFramework's procedures: ProcedureBase and the procedure manager over one FSM.
using System;
using GameFramework.Fsm;

namespace GameFramework.Procedure
{
	public abstract class ProcedureBase : FsmState<IProcedureManager>
	{
	}

	public interface IProcedureManager
	{
		ProcedureBase CurrentProcedure { get; }

		void Initialize(IFsmManager fsmManager, params ProcedureBase[] procedures);

		void StartProcedure<T>() where T : ProcedureBase;

		bool HasProcedure<T>() where T : ProcedureBase;
	}

	internal sealed class ProcedureManager : GameFrameworkModule, IProcedureManager
	{
		private IFsmManager mFsmManager;
		private IFsm<IProcedureManager> mProcedureFsm;

		public ProcedureBase CurrentProcedure
		{
			get { return (ProcedureBase)mProcedureFsm.CurrentState; }
		}

		public void Initialize(IFsmManager fsmManager, params ProcedureBase[] procedures)
		{
			mFsmManager = fsmManager;
			mProcedureFsm = fsmManager.CreateFsm<IProcedureManager>(string.Empty, this, procedures);
		}

		public void StartProcedure<T>() where T : ProcedureBase
		{
			mProcedureFsm.Start(typeof(T));
		}

		public bool HasProcedure<T>() where T : ProcedureBase
		{
			return mProcedureFsm.HasState(typeof(T));
		}

		internal override void Update(float elapseSeconds, float realElapseSeconds)
		{
		}

		internal override void Shutdown()
		{
			if (mProcedureFsm != null)
			{
				mFsmManager.DestroyFsm(mProcedureFsm);
				mProcedureFsm = null;
			}
		}
	}
}
