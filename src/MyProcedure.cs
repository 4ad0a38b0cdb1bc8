using System;
using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;

/// <summary>
/// Base of the game's procedures. While a procedure is current, an EventProcedure sent by any code
/// changes the state machine to the procedure it names.
/// </summary>
public class MyProcedure : ProcedureBase
{
    protected IFsm<IProcedureManager> mProcedureOwner;

    protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
    {
        base.OnEnter(procedureOwner);
        mProcedureOwner = procedureOwner;
        TypeEventSystem.Register<EventProcedure>(OnEventProcedure);
    }

    protected override void OnUpdate(IFsm<IProcedureManager> procedureOwner, float elapseSeconds,
        float realElapseSeconds)
    {
        base.OnUpdate(procedureOwner, elapseSeconds, realElapseSeconds);
    }

    protected override void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown)
    {
        TypeEventSystem.UnRegister<EventProcedure>(OnEventProcedure);
        base.OnLeave(procedureOwner, isShutdown);
    }

    private void OnEventProcedure(EventProcedure e)
    {
        ChangeState(mProcedureOwner, e.Procedure);
    }
}
