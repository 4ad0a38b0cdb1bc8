/*
 * Force-update check procedure. It posts the app's version to the init-params endpoint and stores
 * the reply in DataMng.mGlobalParams. It then sets up ads and talk times from that reply and
 * either moves to PdLogin or shows the must-update panel. A failed reply reruns the whole check
 * while NumCur is below NumMax.
 */
using System;
using GameFramework.Event;
using GameFramework.Fsm;
using GameFramework.Procedure;
using GameFramework.Resource;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 加载更新
/// </summary>
public class PdMustUpdate : MyProcedure
{
    public int NumCur;
    public int NumMax = 3;

    protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
    {
        base.OnEnter(procedureOwner);
        CheckMust();
    }

    private async void CheckMust()
    {
        MonoSingleton<DataMng>.Instance.mNowVersion = MonoSingleton<BridgeAndroid>.Instance.GetNowVersion();
        // The app_system value is the literal and joined directly to the version read from
        // BridgeAndroid, with no separator.
        string param = "{\"app_system\":\"and" + MonoSingleton<DataMng>.Instance.mNowVersion + "\"}";
        Debug.Log(param);
        DataMng.mGlobalParams = await ToolsHttp.PostRepeat<InfoInitParams>(WebUtil.InitParams, param);
        if (DataMng.mGlobalParams.success)
        {
            Singleton<AdsMgr>.Instance.InitAds(DataMng.mGlobalParams);
            DataMng.mGlobalParams.data.SetTalkTime();
            Debug.Log("NowVersion:" + MonoSingleton<DataMng>.Instance.mNowVersion);
            Debug.Log("Force Version:" + DataMng.mGlobalParams.data.version);
            var compire = CLMath.CompareVersion(MonoSingleton<DataMng>.Instance.mNowVersion,
                DataMng.mGlobalParams.data.version);
            // CompareVersion is positive when the server's version is newer than the app's: then
            // the update panel shows; an app at least as new goes on to login.
            if (0 >= compire)
            {
                ChangeState(mProcedureOwner, typeof(PdLogin));
            }
            else if (compire > 0)
            {
                VmCenter.GetVm<VmMustUpdate>().ShowUi();
            }
        }
        else if (NumCur < NumMax)
        {
            NumCur++;
            CheckMust();
        }
    }
}
