/*
 * Keeps the current user's profile, money and share link in a scene-wide singleton, and runs
 * fire-and-forget server requests. UpdateUserInfo copies a user reply into the properties. The
 * async methods post to WebUtil endpoints and re-enable the passed button once the reply arrives.
 * The notice and share-link methods then act only on a successful reply. AsyncShareLink stores the
 * returned link in MyShareLink, copies it to the clipboard and shows a toast.
 */
using GameFramework;
using QFramework;
using UnityEngine;

public class ModelUser : MonoSingleton<ModelUser>
{
    string mUserName;
    string mUserId;
    string mH5TaskUrl;
    public InviteInfo InviteInfo { get; set; }
    public SocialContactData SocialInfo = new SocialContactData();

    public string UserMoney { get; set; }
    public string InviteCode { get; set; }
    public string UserRealname { get; set; }
    public string UserHeadImg { get; set; }
    public string MyShareLink { get; set; }
    public string UserName {
        get 
        { 
            return mUserName; 
        }
        
        set 
        {
            mUserName = value;
        } 
    }

    public string UserId { get =>  mUserId;
        set
        {
            mUserId = value;
        }
    }

    public string H5TaskUrl {
        get 
        { 
            return mH5TaskUrl; 
        } 
        set 
        {
            mH5TaskUrl = value;
        } 
    }

    /// <summary>
    /// Starts at -1 until assigned; the int getter truncates the stored long.
    /// </summary>
    long mMoney = -1;
    public int Money {
        get
        {
            return (int)mMoney;
        }

        set
        {
            // An unchanged value returns early, so assigning the same amount again does nothing.
            if(mMoney == value)
            {
                return;
            }
            mMoney = value;

        }
    }


    /// <summary>
    /// A private constructor stops other classes from creating instances with new.
    /// </summary>
    private ModelUser() { }


    void Update()
    {

    }

    void OnEnable()
    {

    }

    /// <summary>
    /// Overwrites every listed property from info.data. SocialInfo's fields are set in place, so
    /// the same SocialContactData object is kept. UserMoney becomes the string form of user_money.
    /// </summary>
    public void UpdateUserInfo(InfoUser info)
    {
        UserId = info.data.user_id;
        UserName = info.data.user_nickname;
        UserMoney = info.data.user_money.ToString();
        SocialInfo.wx_account = info.data.wx_account;
        SocialInfo.qq_account = info.data.qq_account;
        SocialInfo.is_visible = info.data.is_visible;
        InviteInfo = info.data.invite_info;
        InviteCode = info.data.invite_code;
        UserHeadImg = info.data.head_img;
    }

    /// <summary>
    /// async void, so callers cannot await it; the reply is not checked, and the button is
    /// re-enabled once the post completes.
    /// </summary>
    public async void AddDoubleTime(VmBtn btn)
    {
        InfoHomeIndex info = await Singleton<WebUtil>.Instance.
            RequestPost<InfoHomeIndex>(WebUtil.IndexAddDoubleProductionTime, "");
        btn.SetEnable(true);
    }

    /// <summary>
    /// 消息已读
    /// </summary>
    /// <param name="noticeid">消息ID</param>
    public async void AsyncNoticeRead(string noticeid,VmBtn btn = null)
    {
        // Builds a key=value string, e.g. notice id 7 gives "notice_id=7", and passes it through
        // ExternMethod.GetJsonArgs before posting.
        string strArg = "notice_id=" + noticeid;
        InfoBase info = await Singleton<WebUtil>.Instance.
            RequestPost<InfoBase>(WebUtil.NoticeReaded, ExternMethod.GetJsonArgs(strArg));
        // btn is optional; when given, it is re-enabled whether or not the reply succeeded.
        if(btn != null)
        {
            btn.SetEnable(true);
        }
        if (info.success)
        {
            Debug.Log(noticeid + "号消息已读");
        }
    }

    /// <summary>
    /// 获取背景邀请链接
    /// </summary>
    public async void AsyncShareLink(VmBtn btn, int id)
    {
        // Unlike AsyncNoticeRead, the raw string, e.g. "bg_id=3" for id 3, is posted without
        // GetJsonArgs.
        string strArg = string.Format("bg_id={0}", id);
        InfoShareLink info = await Singleton<WebUtil>.Instance.
            RequestPost<InfoShareLink>(WebUtil.MyShareLink, strArg);
        // The button is re-enabled before the success check, so a failed reply also frees it.
        btn.SetEnable(true);
        if (info.success)
        {
            MonoSingleton<ModelUser>.Instance.MyShareLink = info.data.share_path;
            UniClipboard.SetText(MonoSingleton<ModelUser>.Instance.MyShareLink);
            Singleton<UiCenter>.Instance.ShowToast("复制成功");
        }
    }

}
