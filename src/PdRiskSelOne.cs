/*
 * Resolves one explore card pick. GetReward draws the chosen card's reward from the current
 * level's list by weight, fills the other cards with undrawn entries and redraws the board.
 * OnUpdate then flips the chosen card, adds its reward to the explore totals and starts the
 * matching Move animation on UiExlporeDrawView. ListIndex keeps drawn list positions and ListSel
 * keeps picked card positions across picks until PdRiskSelAfter clears them; mItemSel and
 * mVmItemSel must be set before entry.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 探险获得其中一个物品
/// </summary>
public class PdRiskSelOne : MyProcedure
{
    public static int StepCur = 0;
    private float TimeWaitCur = 0f;
    private float TimeWaitMax = 0.5f;
    private float RoateCur = 0f;
    public static float Speed = 15;
    public static ItemExlpore mItemSel;
    public static VmItemExporeCard mVmItemSel;
    public static List<int> ListIndex = new List<int>();
    public static List<int> ListSel = new List<int>();

    protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
    {
        base.OnEnter(procedureOwner);
        // Int32.MinValue matches no OnUpdate branch, so nothing animates until GetReward has
        // filled the cards and set StepCur to 0.
        StepCur = Int32.MinValue;
        RoateCur = 0f;
        GetReward();
    }


    private async void GetReward()
    {
        foreach (var card in MonoSingleton<DataMng>.Instance.mListItemCard)
        {
            card.CanTouch = false;
        }

        Debug.LogError(SerializeHelper.ToJson(ListIndex) + "=" + SerializeHelper.ToJson(ListSel));
        // mExlporeLvCur counts from 1 here: level 1 reads list[0].
        int indexLv = MonoSingleton<DataMng>.Instance.mExlporeLvCur - 1;
        List<CfgCard> mList = MonoSingleton<DataMng>.Instance.HomeIndex.data.explore_data.list[indexLv].list;
        // Weighted draw over the entries not yet in ListIndex, using lv as the weight. Example:
        // weights 2, 3 and 5 with index 1 already drawn give a total of 7, so ran falls in 0..6.
        // The running sums are 2 then 7, so ran 0 or 1 picks entry 0 and ran 2 to 6 picks entry 2.
        // If every remaining weight is 0, ran < weightSum never holds, so mItemSel keeps its old
        // type and number.
        int weightTotal = 0;
        for (int i = 0; i < mList.Count; i++)
        {
            if (!ListIndex.Contains(i))
            {
                weightTotal += mList[i].lv;
            }
        }

        int ran = UnityEngine.Random.Range(0, weightTotal);
        int weightSum = 0;
        for (int i = 0; i < mList.Count; i++)
        {
            if (!ListIndex.Contains(i))
            {
                weightSum += mList[i].lv;
                if (ran < weightSum)
                {
                    ListIndex.Add(i);
                    mItemSel.type = mList[i].type;
                    mItemSel.number = mList[i].number;
                    MonoSingleton<DataMng>.Instance.mListItemCard[mItemSel.index].type = mList[i].type;
                    MonoSingleton<DataMng>.Instance.mListItemCard[mItemSel.index].number = mList[i].number;
                    break;
                }
            }
        }

        // Each card not yet picked gets the first list entry that is neither drawn nor already
        // handed to another card, in order. For example, with entries 0 to 3, entry 2 drawn and
        // three other cards, those cards get entries 0, 1 and 3. If the entries run out, a card
        // keeps its previous type and number.
        ListSel.Add(mItemSel.index);
        List<int> listExtra = new List<int>();
        for (int i = 0; i < MonoSingleton<DataMng>.Instance.mListItemCard.Count; i++)
        {
            if (!ListSel.Contains(i))
            {
                for (int j = 0; j < mList.Count; j++)
                {
                    if (!ListIndex.Contains(j) && !listExtra.Contains(j))
                    {
                        listExtra.Add(j);
                        MonoSingleton<DataMng>.Instance.mListItemCard[i].type = mList[j].type;
                        MonoSingleton<DataMng>.Instance.mListItemCard[i].number = mList[j].number;
                        break;
                    }
                }
            }
        }

        Singleton<UiCenter>.Instance.ShowExlporeDrawMain(MonoSingleton<DataMng>.Instance.mListItemCard);
        StepCur = 0;
        // The exploreup report is sent only for level 1, after the board has been shown.
        if (1 == MonoSingleton<DataMng>.Instance.mExlporeLvCur)
        {
            await WebUtil.PostSlience<InfoBase>("report/exploreup", "");
        }
    }

    protected override void OnUpdate(IFsm<IProcedureManager> procedureOwner, float elapseSeconds,
        float realElapseSeconds)
    {
        base.OnUpdate(procedureOwner, elapseSeconds, realElapseSeconds);
        if (0 == StepCur)
        {
            // Only the chosen card flips. With Speed 15 it first passes -180 on the 13th update,
            // at -195.
            RoateCur -= Speed;
            if (RoateCur < -180)
            {
                TimeWaitCur = 0;
                StepCur = 1;
            }

            mItemSel.Vec3 = new Vector3(mItemSel.Vec3.x, RoateCur, mItemSel.Vec3.z);
            Singleton<UiCenter>.Instance.ShowExlporeDrawMain(MonoSingleton<DataMng>.Instance.mListItemCard);
        }
        else if (1 == StepCur)
        {
            if (mItemSel.type == "coin")
            {
                mVmItemSel.GoCoin.Value = true;
            }
            else if (mItemSel.type == "diamond")
            {
                mVmItemSel.GoDiamond.Value = true;
            }
            else if (mItemSel.type == "prosperity")
            {
                mVmItemSel.GoProsperity.Value = true;
            }
            else if (mItemSel.type == "bomb")
            {
                mVmItemSel.GoBomb.Value = true;
            }

            // After more than TimeWaitMax (0.5) seconds of realElapseSeconds, coin, diamond and
            // prosperity add number to their explore totals. Any other type, bombs included, adds
            // nothing. Every type then moves to step 2.
            TimeWaitCur += realElapseSeconds;
            if (TimeWaitCur > TimeWaitMax)
            {
                if (mItemSel.type == "coin")
                {
                    MonoSingleton<DataMng>.Instance.mExlporeCoin += mItemSel.number;
                }
                else if (mItemSel.type == "diamond")
                {
                    MonoSingleton<DataMng>.Instance.mExlporeDiamond += mItemSel.number;
                }
                else if (mItemSel.type == "prosperity")
                {
                    MonoSingleton<DataMng>.Instance.mExlporeProsperity += mItemSel.number;
                }
                else
                {
                    StepCur = 2;
                }

                StepCur = 2;
            }
        }
        else if (2 == StepCur)
        {
            // StepCur becomes 3, which has no branch, so the procedure waits there until StepCur
            // is set to 4 or 5 from outside this class. The Move calls receive a 1-based card
            // position; the bomb call receives the card's view model instead.
            StepCur++;
            if (mItemSel.type == "coin")
            {
                UIKit.GetPanel<UiExlporeDrawView>().MoveCoin(mItemSel.index + 1);
            }
            else if (mItemSel.type == "diamond")
            {
                UIKit.GetPanel<UiExlporeDrawView>().MoveDiamond(mItemSel.index + 1);
            }
            else if (mItemSel.type == "prosperity")
            {
                UIKit.GetPanel<UiExlporeDrawView>().MoveProsperity(mItemSel.index + 1);
            }
            else
            {
                UIKit.GetPanel<UiExlporeDrawView>().MoveBomb(mVmItemSel);
            }
        }
        else if (4 == StepCur)
        {
            // Step 4 marks the chosen card done and hands off to PdRiskSelAfter. Step 5 instead
            // marks it done and opens the explore-exit popup, leaving StepCur at 6, which has no
            // branch.
            StepCur++;
            mItemSel.Step = 2;
            Singleton<UiCenter>.Instance.ShowExlporeDrawMain(MonoSingleton<DataMng>.Instance.mListItemCard);
            ChangeState(mProcedureOwner, typeof(PdRiskSelAfter));
        }
        else if (5 == StepCur)
        {
            StepCur++;
            mItemSel.Step = 2;
            Singleton<UiCenter>.Instance.ShowExlporeDrawMain(MonoSingleton<DataMng>.Instance.mListItemCard);
            UIKit.OpenPanel<UiExlporeExit>(UILevel.Pop);
            VmCenter.GetVm<VmExlporeExit>().ShowExlporeExit(mItemSel.index);
        }
    }
}
