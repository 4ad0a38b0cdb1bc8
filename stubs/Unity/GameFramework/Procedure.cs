// Stand-in for GameFramework's procedures: ProcedureBase and the procedure manager over one FSM.
using GameFramework.Fsm;

namespace GameFramework.Procedure
{
	public abstract class ProcedureBase : FsmState<IProcedureManager>
	{
	}

	public interface IProcedureManager
	{
		void Initialize(IFsmManager fsmManager, params ProcedureBase[] procedures);

		void StartProcedure<T>() where T : ProcedureBase;
	}

	internal sealed class ProcedureManager : GameFrameworkModule, IProcedureManager
	{
		private IFsm<IProcedureManager> mProcedureFsm;

		public void Initialize(IFsmManager fsmManager, params ProcedureBase[] procedures)
		{
			mProcedureFsm = fsmManager.CreateFsm<IProcedureManager>(procedures);
		}

		public void StartProcedure<T>() where T : ProcedureBase
		{
			// Before Initialize this throws NullReferenceException, where GameFramework throws its
			// own exception.
			mProcedureFsm.Start(typeof(T));
		}

		internal override void Update(float elapseSeconds, float realElapseSeconds)
		{
		}
	}
}
