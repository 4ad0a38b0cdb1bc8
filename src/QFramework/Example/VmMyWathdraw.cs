/*
 * Holds the state of the withdrawal result panel. The constructor and UpdateVmWaite set a pending
 * state: "提现中", placeholder amounts, and both buttons disabled. UpdateVmWaite also copies
 * VmMyWallet's Wechat and Alipay toggles, so the panel shows which destination is in use.
 * UpdateVmComplete switches to the submitted state and fills the amount and fee from the reply. It
 * also replaces both button handlers with ones that close the panel and call UiCenter.ReqMyWallet.
 * Those handlers stay installed afterwards, because UpdateVmWaite only disables the buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//我的钱包 提现审核
namespace QFramework.Example
{
    // 提现成功界面
    public class VmMyWathdraw : VmBase
    {
        public VmString TxtStatus = new VmString();
        public VmString TxtTips = new VmString();
        public VmString TxtWithdrawNum = new VmString();
        public VmString TxtFeeNum = new VmString();
        public VmBtn BtnDone = new VmBtn();
        public VmBtn Btnback = new VmBtn();
        public VmBool IsSuccess = new VmBool();
        public VmBool IsWechat = new VmBool();
        public VmBool IsAli = new VmBool();

        public VmMyWathdraw()
        {
            TxtStatus.Value = "提现中";
            TxtTips.Value = "请稍后...";
            IsSuccess.Value = false;
            // Both buttons start disabled and their handlers only log, until UpdateVmComplete
            // runs.
            BtnDone.Interactable.Value = false;
            BtnDone.DelOnBtn = () =>
            {
                Debug.Log("确认提现结果，完成操作，返回上级");
            };
            Btnback.Interactable.Value = false;
            Btnback.DelOnBtn = () =>
            {
                Debug.Log("确认提现结果，返回上级");
            };
        }

        // 提现中
        public void UpdateVmWaite()
        {
            TxtStatus.Value = "提现中";
            TxtTips.Value = "请稍后...";
            IsSuccess.Value = false;
            // Shows just the currency sign until real amounts arrive.
            TxtWithdrawNum.Value = "¥ ";
            TxtFeeNum.Value = "¥ ";
            BtnDone.Interactable.Value = false;
            Btnback.Interactable.Value = false;
            VmMyWallet vm = VmCenter.GetVm<VmMyWallet>();
            // The toggle values are copied at call time, so later toggle changes in the wallet are
            // not reflected here.
            IsWechat.Value = vm.TogWechat.IsOn.Value;
            IsAli.Value = vm.TogAli.IsOn.Value;
        }

        // 提现成功
        public void UpdateVmComplete(UserAduit info)
        {
            TxtStatus.Value = "提现申请已提交";
            TxtTips.Value = "预计3个工作日到账";
            IsSuccess.Value = true;
            BtnDone.Interactable.Value = true;
            BtnDone.DelOnBtn = () =>
            {
                Debug.Log("确认提现结果，完成操作，返回上级");
                // The panel is closed first, and then UiCenter is asked for the wallet through
                // ReqMyWallet.
                UIKit.ClosePanel<UiMyWathdraw>();
                Singleton<UiCenter>.Instance.ReqMyWallet();
                BtnDone.Interactable.Value = true;
            };
            Btnback.Interactable.Value = true;
            Btnback.DelOnBtn = () =>
            {
                Debug.Log("确认提现结果，返回上级");
                UIKit.ClosePanel<UiMyWathdraw>();
                Singleton<UiCenter>.Instance.ReqMyWallet();
                Btnback.Interactable.Value = true;
            };
            // For example, back_amount 9.7 is shown as "¥ 9.7".
            TxtWithdrawNum.Value = $"¥ {info.data.back_amount}";
            TxtFeeNum.Value = $"¥ {info.data.back_fee}";
        }
    }
}
