using GameFramework;
using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// The first object of the game: loads the saved data, opens the loading panel, registers every
/// procedure with GameFramework, starts PdMustUpdate and ticks the framework every frame.
/// </summary>
public class GameLauncher : MonoBehaviour
{
    private void Awake()
    {
        DataMng mng = MonoSingleton<DataMng>.Instance;
        CL.DataBase.Read(ref mng.mUserInfo);
        CL.DataBase.Read(ref DataMng.mUserData);
        CL.DataBase.Read(ref mng.mResConfig);
        // A saved token rides on every request from the start, so initParams can tell whether it is
        // still valid (token_is_valid), which PdLogin reads.
        if (!string.IsNullOrEmpty(mng.mUserInfo.user_token))
        {
            ToolsHttp.UserToken = WebUtil.user_token = mng.mUserInfo.user_token;
            DataMng.UserID = mng.mUserInfo.user_id.ToString();
            DataMng.SetUserId(mng.mUserInfo.user_id);
        }

        UIKit.OpenPanel<UiLoading>();
    }

    private void Start()
    {
        IFsmManager fsm = GameFrameworkEntry.GetModule<IFsmManager>();
        IProcedureManager procedure = GameFrameworkEntry.GetModule<IProcedureManager>();
        procedure.Initialize(fsm, new PdMustUpdate(), new PdLogin(), new PdLoading(), new PdPreload(),
            new PdPreMain(), new PdMain(), new PdRiskIdle(), new PdRiskSelOne(), new PdRiskSelAfter());
        procedure.StartProcedure<PdMustUpdate>();
    }

    private void Update()
    {
        GameFrameworkEntry.Update(Time.deltaTime, Time.unscaledDeltaTime);
    }
}
