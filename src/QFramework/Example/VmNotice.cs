/*
 * The view model behind UiNotice. NoticeInit pushes the panel through BlackBg, then fills in the
 * title, the message, the close button's visibility and an optional confirm callback. Both buttons
 * pop BlackBg, re-enable the caller's button stored in BtnPre if there is one, and reset the text
 * to its defaults; the confirm button runs the callback before doing so.
 */
namespace QFramework.Example
{
public class VmNotice : VmBase
{
    public VmString TxtTitle = new VmString();
    public VmString TxtNotice = new VmString();
    public VmBtn BtnClose = new VmBtn();
    public VmBtn BtnConfirm = new VmBtn();
    public VmBool HasClose = new VmBool(true);
    /// <summary>
    /// This is replaced on every NoticeInit call, including with null, so only the latest notice's
    /// callback runs.
    /// </summary>
    private CallBack confirmCallback;
    public VmBtn BtnPre;
    public VmNotice()
    {
        BtnClose.DelOnBtn = () =>
        {
            UnityEngine.Debug.Log("close notice");
            BlackBg.Pop();
            if (BtnPre != null)
            {
                BtnPre.Interactable.Value = true;
            }
            ResetContent();
        };
        BtnConfirm.DelOnBtn = () =>
        {
            UnityEngine.Debug.Log("confirm notice");
            BlackBg.Pop();
            if (confirmCallback != null)
            {
                confirmCallback();
            }
            if (BtnPre != null)
            {
                BtnPre.Interactable.Value = true;
            }
            ResetContent();
        };
    }
    /// <summary>
    /// 提示
    /// </summary>
    public void NoticeInit(string content,string title = "提示", bool hasClose = true,CallBack callback = null,VmBtn btn = null)
    {
        BlackBg.Push<UiNotice>(UILevel.PopUI, null, UILevel.PopUI);
        // The reset also makes both buttons interactable before the new title and message are
        // written.
        ResetContent();
        TxtNotice.Value = content;
        TxtTitle.Value = title;
        HasClose.Value = hasClose;
        confirmCallback = callback;
        // When btn is null, BtnPre keeps whatever value it had before, so closing this notice
        // re-enables that earlier button.
        if (btn != null)
        {
            BtnPre = btn;
        }
        else
        {
            BtnConfirm.Interactable.Value = true;
        }
    }
    /// <summary>
    /// Restores the default title and placeholder message and re-enables both buttons.
    /// </summary>
    void ResetContent()
    {
        TxtTitle.Value = "提示";
        TxtNotice.Value = "......";
        BtnConfirm.Interactable.Value = true;
        BtnClose.Interactable.Value = true;
    }
}
}
