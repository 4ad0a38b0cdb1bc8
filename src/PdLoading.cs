using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// 加载首页数据
/// </summary>
public class PdLoading : MyProcedure
{
    protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
    {
        base.OnEnter(procedureOwner);
        LoadHome();
    }

    /// <summary>
    /// Reads index/index into DataMng.HomeIndex, fills the user progress, the double-income end and the six
    /// booths from it, hands each shop its booth, then goes on to PdPreload.
    /// </summary>
    private async void LoadHome()
    {
        InfoHomeIndex info = await WebUtil.Instance.RequestPost<InfoHomeIndex>(WebUtil.HomeIndex, "");
        if (!info.success)
        {
            return;
        }

        DataMng mng = MonoSingleton<DataMng>.Instance;
        mng.HomeIndex = info;
        mng.TimeDouble = info.data.street.double_end_time;
        DataMng.mUserData.NumGetCoin = info.data.coin_data.coin_task_num;
        // The booths and the coins kept on this device win over the server's; a device with no
        // saved booths starts from the server's state.
        if (mng.mUserInfo.boothList.Count == 0)
        {
            mng.mUserInfo.boothList = info.data.booth;
            DataMng.mUserData.Coin = (long)info.data.possession.coin;
            DataMng.mUserData.Prosperity = info.data.street.prosperity;
            CL.DataBase.Save(mng.mUserInfo);
            DataMng.SaveData();
        }

        int i = 0;
        foreach (var shop in MonoSingleton<ShopMng>.Instance.mShops)
        {
            shop.mData = mng.mUserInfo.boothList[i];
            i++;
        }

        ChangeState(mProcedureOwner, typeof(PdPreload));
    }
}
