using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// 登录
/// </summary>
public class PdLogin : MyProcedure
{
    /// <summary>
    /// True when the player came in on a saved, still valid token; PdMain then shows the splash ad.
    /// </summary>
    public static bool IsShowSpalsh;

    /// <summary>
    /// A saved token that initParams reports as valid goes straight on to loading; anything else
    /// opens the login screen, whose replies send EventProcedure{PdLoading}.
    /// </summary>
    protected override void OnEnter(IFsm<IProcedureManager> procedureOwner)
    {
        base.OnEnter(procedureOwner);
        ItemUserInfo user = MonoSingleton<DataMng>.Instance.mUserInfo;
        if (!string.IsNullOrEmpty(user.user_token) && 1 == DataMng.mGlobalParams.data.token_is_valid)
        {
            IsShowSpalsh = true;
            ToolsHttp.UserToken = WebUtil.user_token = user.user_token;
            DataMng.UserID = user.user_id.ToString();
            DataMng.SetUserId(user.user_id);
            ChangeState(mProcedureOwner, typeof(PdLoading));
            return;
        }

        IsShowSpalsh = false;
        VmCenter.GetVm<VmLogin>().ShowLogin();
    }

    protected override void OnLeave(IFsm<IProcedureManager> procedureOwner, bool isShutdown)
    {
        base.OnLeave(procedureOwner, isShutdown);
        UIKit.HidePanel<UiUserAgree>();
        UIKit.HidePanel<UiLogin>();
    }
}
