/*
 * Main-screen procedure. On entry it sets up the timer and audio, may show a splash ad, replaces
 * the loading panel with the game UI, resumes the new-player guide and starts the talk timers.
 * HandleNewGuide reads and rewrites DataMng.mUserData.StepCurNovice to choose a guide step, and it
 * decides whether the limited-activity entry is visible.
 */
using System;
using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;
using QFramework.Example;
using UniRx;
using UnityEngine;

/// <summary>
/// 游戏主界面
/// </summary>
public class PdMain : MyProcedure
{
    private int LoadStep;

    protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
    {
        LoadStep = 0;
        base.OnEnter(procedureOwner);
        MonoSingleton<MyTimer>.Instance.OnSingletonInit();
        AudioInit();
        if (PdLogin.IsShowSpalsh)
        {
            Singleton<AdsMgr>.Instance.ShowSplashAd();
        }
        UIKit.HidePanel<UiLoading>();
        UIKit.OpenPanel<UiGameEffect>(UILevel.Bg);
        MonoSingleton<ShopMng>.Instance.UpdateLvUp();
        VmCenter.GetVm<VmBottomToggles>().ShowUiBottom();
        VmCenter.GetVm<VmNewGameMain>().ShowGameMain();
        VmCenter.GetVm<VmNewGameMain>().ShowProsperity();
        Singleton<WebCenter>.Instance.AsyncNewNotice();
        // Runs before ShowOnEnter, so the guide step and the activity visibility are already set
        // when that call happens.
        HandleNewGuide();
        VmCenter.GetVm<VmNewGameMain>().ShowOnEnter();
        MyTimer.Instance.SetTalkOnBooth();
        MyTimer.Instance.SetTalkOnAi();
    }

    protected override void OnUpdate(IFsm<IProcedureManager> procedureOwner, float elapseSeconds,
        float realElapseSeconds)
    {
        base.OnUpdate(procedureOwner, elapseSeconds, realElapseSeconds);
    }



    protected override void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown)
    {
        base.OnLeave(procedureOwner, isShutdown);
    }

    private void AudioInit()
    {
        // Loads the saved music config into DataMng's field by reference. Background audio is
        // enabled only when bgm is exactly 1; any other value turns it off.
        CL.DataBase.Read(ref DataMng.Instance.mMusicConfig);
        CL.AudioManager.Instance.ActiveAudioManager();
        CL.AudioManager.SetActive(DataMng.Instance.mMusicConfig.bgm == 1);
    }


    public void HandleNewGuide()
    {
        if (!DataMng.mUserData.IsNewGuide)
        {
            MonoSingleton<DataMng>.Instance.SetNPC(MonoSingleton<DataMng>.Instance.HomeIndex.data.npc_npc);
            VmCenter.GetVm<VmNewGameMain>().SetShowActivite(
                MonoSingleton<DataMng>.Instance.HomeIndex.data.user_data.is_limit_activity &&
                DataMng.mUserData.StepCurNovice > 5);
            return;
        }

        VmCenter.GetVm<VmBottomToggles>().ShowBtnMask.Value = true;
        // The overrides apply in order, so later ones win. First shop open with the second closed
        // gives step 2. A rand_num of zero or less then gives step 5. Prosperity above 100, or a
        // step already at Int32.MaxValue or 7, gives Int32.MaxValue, the finished value, and drops
        // the bottom mask.
        if (MonoSingleton<ShopMng>.Instance.mShops[0].mData.status &&
            !MonoSingleton<ShopMng>.Instance.mShops[1].mData.status)
        {
            DataMng.mUserData.StepCurNovice = 2;
        }

        if (MonoSingleton<DataMng>.Instance.HomeIndex.data.possession.rand_num <= 0)
        {
            DataMng.mUserData.StepCurNovice = 5;
        }

        if (DataMng.mUserData.Prosperity > 100 || DataMng.mUserData.StepCurNovice == Int32.MaxValue ||
            DataMng.mUserData.StepCurNovice == 7)
        {
            DataMng.mUserData.StepCurNovice = Int32.MaxValue;
            VmCenter.GetVm<VmBottomToggles>().ShowBtnMask.Value = false;
        }

        // Only steps 1, 2, 5 and 6 act here; other steps, the finished value included, show no
        // guide UI. Only case 1 calls DataMng.SaveData, so the overrides above are not saved by
        // this method.
        switch (DataMng.mUserData.StepCurNovice)
        {
            case 1:
                if (MonoSingleton<ShopMng>.Instance.mShops[0].mData.status &&
                    MonoSingleton<ShopMng>.Instance.mShops[1].mData.status)
                {
                    DataMng.mUserData.StepCurNovice = Int32.MaxValue;
                    VmCenter.GetVm<VmBottomToggles>().ShowBtnMask.Value = false;
                    DataMng.SaveData();
                }
                else
                {
                    VmCenter.GetVm<VmNewGuide>().ShowStep01();
                }

                break;
            case 2:
                MonoSingleton<CL.TimeUtil>.Instance.AddSchedule(new CL.TimeUtil.TaskEvent(() =>
                {
                    SpawnTourist.Ins.GetOneOnNewHand();
                }), 1000);
                break;
            case 5:
                VmCenter.GetVm<VmNewGuide>().ShowStep05();
                break;
            case 6:
                VmCenter.GetVm<VmNewGuide>().ShowStep06();
                break;
        }

        // Int32.MaxValue exceeds 5, so a finished guide shows the activity entry whenever
        // is_limit_activity is set, while step 2, for example, keeps it hidden.
        VmCenter.GetVm<VmNewGameMain>().SetShowActivite(
            MonoSingleton<DataMng>.Instance.HomeIndex.data.user_data.is_limit_activity &&
            DataMng.mUserData.StepCurNovice > 5);
        MonoSingleton<DataMng>.Instance.SetNPC(MonoSingleton<DataMng>.Instance.HomeIndex.data.npc_npc);
    }
}
