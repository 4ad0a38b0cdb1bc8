/*
 * Preload procedure that shows a resource-loading panel and advances its progress bar on a fixed
 * step. Each update raises the VmLoadingRes bar by 0.01 until it reaches 0.7, then asks for a
 * switch to PdMain through a TypeEventSystem event. Leaving the procedure hides the panel.
 */
using System;
using DG.Tweening;
using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 预加载
/// </summary>
public class PdPreload : MyProcedure
{
    protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
    {
        base.OnEnter(procedureOwner);
        UIKit.OpenPanel<UiLoadingRes>(UILevel.Common);
    }

    protected override void OnUpdate(IFsm<IProcedureManager> procedureOwner, float elapseSeconds,
        float realElapseSeconds)
    {
        base.OnUpdate(procedureOwner, elapseSeconds, realElapseSeconds);
        // Progress advances per update, not per second: starting from 0, the bar needs about 70
        // updates to reach 0.7.
        VmFloat mVmFloat = VmCenter.GetVm<VmLoadingRes>().mBarPrecent;
        if (mVmFloat.Value < 0.7f)
        {
            mVmFloat.Value += 0.01f;
        }
        else
        {
            // The bar stays at or above 0.7, so this event is sent again on every update until the
            // procedure is left.
            TypeEventSystem.Send(new EventProcedure()
            {
                Procedure = typeof(PdMain)
            });
        }
    }

    protected override void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown)
    {
        base.OnLeave(procedureOwner, isShutdown);
        UIKit.HidePanel<UiLoadingRes>();
    }


    private async void CheckMust()
    {
        InfoCheckVersion mInfo =
            await Singleton<WebUtil>.Instance.RequestPost<InfoCheckVersion>("systems/get_version", "");
        Debug.Log(mInfo.data.version);
        if (1 == mInfo.code && MonoSingleton<DataMng>.Instance.mResConfig.VersionAbAndroid > -1)
        {
            if (await ToolsHotUpdata.LoadZipAsync("http://192.168.1.162/AssetBundles.zip"))
            {
                MonoSingleton<DataMng>.Instance.mResConfig.VersionAbAndroid = 1;
                CL.DataBase.Save(MonoSingleton<DataMng>.Instance.mResConfig);
                Debug.Log("Ads");
            }
            else
            {
                Debug.Log("资源加载有误");
            }
        }
    }
}
