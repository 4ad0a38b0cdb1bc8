/*
 * Frame-driven reveal after a card pick in the explore draw. Entry advances every card's Step (0
 * to 1, 1 to 2); StepCur then drives the flip of the Step-1 cards, a short wait, and either the
 * reward panel at the last level or the view's move-out. The states share DataMng.mListItemCard
 * and PdRiskSelOne's Speed and static lists. Nothing here sets StepCur to 2, 5 or 7, so those
 * states run only when it is set from outside this class.
 */
using DG.Tweening;
using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 探险选择后状态
/// </summary>
public class PdRiskSelAfter : MyProcedure
{
    public static int StepCur = 0;
    private float TimeWaitCur = 0f;
    private float TimeWaitMax = 0.5f;
    private float RoateCur = 0f;

    protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
    {
        base.OnEnter(procedureOwner);
        StepCur = 0;
        RoateCur = 0;
        foreach (var item in MonoSingleton<DataMng>.Instance.mListItemCard)
        {
            if (0 == item.Step)
            {
                item.Step = 1;
            }
            else if (1 == item.Step)
            {
                item.Step = 2;
            }
        }
    }

    protected override void OnUpdate(IFsm<IProcedureManager> procedureOwner, float elapseSeconds,
        float realElapseSeconds)
    {
        base.OnUpdate(procedureOwner, elapseSeconds, realElapseSeconds);
        if (0 == StepCur)
        {
            // Rotation decreases by Speed on each update, and only Step-1 cards turn. With Speed
            // 15 it reaches -195 on the 13th update, the first value below -180.
            RoateCur -= PdRiskSelOne.Speed;
            if (RoateCur < -180)
            {
                TimeWaitCur = 0;
                StepCur = 1;
            }

            foreach (var item in MonoSingleton<DataMng>.Instance.mListItemCard)
            {
                if (1 == item.Step)
                {
                    item.Vec3 = new Vector3(item.Vec3.x, RoateCur, item.Vec3.z);
                }
            }

            Singleton<UiCenter>.Instance.ShowExlporeDrawMain(MonoSingleton<DataMng>.Instance.mListItemCard);
        }
        else if (1 == StepCur)
        {
            TimeWaitCur += realElapseSeconds;
            if (TimeWaitCur > TimeWaitMax)
            {
                // StepCur becomes 4 before either branch runs. Step 4 has no branch, so the
                // procedure idles there until StepCur is changed elsewhere.
                StepCur = 4;
                if (MonoSingleton<DataMng>.Instance.mExlporeLvCur >= MonoSingleton<DataMng>.Instance.mExlporeLvMax)
                {
                    UIKit.OpenPanel<UiExlporeGetReward>(UILevel.Pop);
                    VmCenter.GetVm<VmExlporeGetReward>().ShowExlporeExit();
                }
                else
                {
                    UIKit.GetPanel<UiExlporeDrawView>().MoveOut();
                }
            }
        }
        else if (2 == StepCur)
        {
            // RoateCur is not reset after step 0, so this state continues from there and now turns
            // every card. Starting from -195 at Speed 15, it passes -360 after 12 updates, at
            // -375.
            RoateCur -= PdRiskSelOne.Speed;
            if (RoateCur < -360)
            {
                StepCur = 3;
            }

            foreach (var item in MonoSingleton<DataMng>.Instance.mListItemCard)
            {
                item.Vec3 = new Vector3(item.Vec3.x, RoateCur, item.Vec3.z);
            }

            Singleton<UiCenter>.Instance.ShowExlporeDrawMain(MonoSingleton<DataMng>.Instance.mListItemCard);
        }
        else if (3 == StepCur)
        {
            StepCur++;
            UIKit.GetPanel<UiExlporeDrawView>().MoveOut();
        }
        else if (5 == StepCur)
        {
            // Moves to the next explore level and clears PdRiskSelOne's drawn-entry and
            // picked-card lists, so the next draw can use every entry again. StepCur then sits at
            // 6, which has no branch.
            StepCur++;
            MonoSingleton<DataMng>.Instance.mExlporeLvCur++;
            PdRiskSelOne.ListIndex.Clear();
            PdRiskSelOne.ListSel.Clear();
            Singleton<UiCenter>.Instance.ShowExlporeDrawView();
            UIKit.GetPanel<UiExlporeDrawView>().ShowIn();
        }
        else if (7 == StepCur)
        {
            ChangeState(mProcedureOwner, typeof(PdRiskIdle));
        }
    }
}
