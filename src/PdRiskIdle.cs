/*
 * Idle exploration procedure; entering it only runs MyProcedure's entry. PdRiskSelAfter switches
 * here at its step 7.
 */
using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

public class PdRiskIdle : MyProcedure
{
    protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
    {
        base.OnEnter(procedureOwner);
    }
}
