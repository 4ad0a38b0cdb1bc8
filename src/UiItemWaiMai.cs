/*
 * Pooled item attached to a ManWaiMai. While the man's food count is below its maximum, a click
 * adds one food and plays a float-up effect and a small bounce. Once the count is full, the first
 * click opens the takeout tip and blocks further tip opens until SetUi runs. An EventEndTakeOut,
 * or a timed wait that ends with no full-state click, restores the item and sends the man to its
 * end state. SetMan must run before any click or event, since both read mMan.
 */
using CL;
using DG.Tweening;
using GameFramework;
using GameFramework.ObjectPool;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UiItemWaiMai : PoolObj
{
    public AsyncSpriteLoader mIcon;
    public Text mText;
    public Image mCircle;
    public Button BtnClick;
    public GameObject GoCheck;
    public GameObject GoFly;
    public AsyncSpriteLoader mIconFly;
    private ManWaiMai mMan;
    /// <summary>
    /// Vector3.one marks a position not yet captured. The first add-one click records the fly and
    /// item start positions, so later tweens always reset to them.
    /// </summary>
    private Vector3 PosStart = Vector3.one;
    private Vector3 PosAll = Vector3.one;
    private bool IsEnable = true;
    private bool IsClick = false;

    protected override void Start()
    {
        // Registered in Start and removed in OnDestroy, so each registered item handles every
        // EventEndTakeOut sent.
        TypeEventSystem.Register<EventEndTakeOut>(OnEventEndWaiMai);
        BtnClick.onClick.AddListener(() =>
        {
            MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
            if (mMan.NumFoodCur < mMan.NumFoodMax)
            {
                if(PosStart == Vector3.one)
                {
                    PosStart = GoFly.transform.localPosition;
                    PosAll = transform.localPosition;
                }
                PlayAddOne();
            }
            else
            {
                // IsEnable stops repeated tip opens. IsClick stops the delayed LeaveAfterLeave
                // from ending the takeout.
                if (IsEnable == false)
                {
                    return;
                }
                IsEnable = false;
                IsClick = true;
                VmCenter.GetVm<VmTakeOutTip>().ShowUi();
            }
        });
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        TypeEventSystem.UnRegister<EventEndTakeOut>(OnEventEndWaiMai);
    }

    private void OnEventEndWaiMai(EventEndTakeOut e)
    {
        Restore();
        mMan.SetToEnd();
    }

    public void SetMan(ManWaiMai man)
    {
        // Clears the captured positions and the click flag, so a reused pooled item recaptures
        // them for the new man.
        PosStart = Vector3.one;
        mMan = man;
        IsClick = false;
    }

    public void SetUi()
    {
        IsEnable = true;
        GoFly.SetActive(false);
        GoCheck.SetActive(false);
    }

    public void PlayAddOne()
    {
        mMan.NumFoodCur++;
        mMan.PlayClick();
        // DOKill cancels the running tween and the position resets before the new one starts, so
        // rapid clicks restart from the same spot instead of stacking. For example, each click
        // floats the icon 50 units up over 0.5 s from PosStart.
        GoFly.transform.DOKill();
        GoFly.transform.localPosition = PosStart;
        GoFly.SetActive(true);
        GoFly.transform.DOLocalMoveY(50, 0.5f).SetRelative().OnComplete(() =>
        {
            GoFly.SetActive(false);
        });
        transform.DOKill();
        transform.localPosition = PosAll;
        transform.DOLocalMoveY(10, 0.5f).SetRelative();
    }

    public void StartLeaveAfterLeave()
    {
        // Invoke names the method by string, so renaming LeaveAfterLeave means updating this
        // string.
        Invoke("LeaveAfterLeave", mMan.TimeWait);
    }

    private void LeaveAfterLeave()
    {
        if (IsClick)
        {
            return;
        }
        // Calls the handler directly instead of sending the event, so only this item ends the
        // takeout.
        OnEventEndWaiMai(new EventEndTakeOut());
    }
}
