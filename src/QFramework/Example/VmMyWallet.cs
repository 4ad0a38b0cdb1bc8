/*
 * View model for the wallet panel. UpdateVm loads a server reply into the option list, the balance
 * text and the Alipay flags. Three toggles choose the destination: gems, Wechat or Alipay.
 * BtnWithdraw's handler first finds the selected option, caching MoneyIndex and CurItem for the
 * helpers that follow. It then checks the selection and the balance, confirms through VmNotice,
 * and hands off to WebCenter or to a direct post for gems. Account details come from
 * DataMng.mInfoGetMoney. Exits that stop before any request set BtnWithdraw.Interactable back to
 * true.
 */
using System;
using UnityEngine;

namespace QFramework.Example
{
    // 我的钱包界面 虚拟机
    public class VmMyWallet : VmBase
    {
        // 余额
        private float UserMoney;

        // 是否微信授权
        private int WxAuth;

        // 提现选项列表
        public VmList mList = new VmList();

        // 余额详情按钮
        public VmBtn BtnDetails = new VmBtn();

        // 兑换钻石
        public VmTog TogJewels = new VmTog();

        // 提现到微信
        public VmTog TogWechat = new VmTog(true);

        // 提现到支付宝
        public VmTog TogAli = new VmTog();

        // 根据选中 提现到微信 还是 钻石 点击立即触发不同事件
        public VmBtn BtnWithdraw = new VmBtn();
        /// <summary>
        /// Holds rich-text markup. For example, user_money 12.5 becomes
        /// "&lt;size=80&gt;12.5&lt;size=60&gt;元&lt;/size&gt;&lt;/size&gt;", with the unit in a
        /// smaller size. Both UpdateVm and a successful ReqJewels write it.
        /// </summary>
        public VmString TxtMyMoney = new VmString();
        public VmString TxtTips = new VmString();
        public VmString TxtBtn = new VmString();
        /// <summary>
        /// Gem preview text. The Wechat and Alipay toggles reset it to the bare unit "钻石".
        /// </summary>
        public VmString TxtNumJewel = new VmString();

        // 微信二维码授权链接
        private string AuthQr = "";

        // 列表当前选中的提现选项
        private int MoneyIndex = -1;

        // 当前选中的提现选项
        private VmItemWallet CurItem;

        // 今日剩余提现次数
        private int WithdrawCount = -1;

        // 是否提现到支付宝
        public VmBool IsAliPay = new VmBool();

        // 是否设置过支付宝账号
        public VmBool IsAliSet = new VmBool();

        // 设置支付宝账号按钮
        public VmBtn BtnAliSet = new VmBtn();

        // 设置微信账号按钮
        public VmBtn BtnWXSet = new VmBtn();
        /// <summary>
        /// Only wires the handlers here. Balance, options and flags stay empty until UpdateVm is
        /// called.
        /// </summary>
        public VmMyWallet()
        {
            BtnDetails.DelOnBtn = () =>
            {
                Debug.Log("余额详情");
                Singleton<UiCenter>.Instance.ShowLog(BtnDetails, 3);
            };
            BtnWithdraw.DelOnBtn = () =>
            {
                // The selection is read fresh on each click. WithdrawCheck, WithdrawWechat,
                // WithdrawAli and ReqJewels then use the cached MoneyIndex and CurItem without
                // scanning again.
                MoneyIndex = CurMoneyIndex();
                Debug.Log($"立即提现 MoneyIndex:{MoneyIndex}, MoneyId:{CurItem?.MoneyId.Value}");
                // The toggles are tested in the order Wechat, gems, Alipay, and only the first one
                // found on is acted upon.
                if (TogWechat.IsOn.Value)
                {
                    if (WithdrawCheck())
                    {
                        WithdrawWechat();
                    }
                }
                else if (TogJewels.IsOn.Value)
                {
                    // With nothing selected there is no option to exchange, as WithdrawCheck
                    // finds for the other ways.
                    if (MoneyIndex == -1)
                    {
                        Singleton<UiCenter>.Instance.ShowToast("请稍后再试");
                        BtnWithdraw.Interactable.Value = true;
                        return;
                    }
                    // CurMoneyIndex returns the same index again. It is used on the raw
                    // withdraw_option array, the same array UpdateVm builds mList from. For
                    // example, money 5 with diamonds_proportion 100 gives "确认兑换500钻石". The int
                    // cast truncates, so 7.5 would show as 7.
                    ItemOption option = DataMng.mInfoGetMoney.data.withdraw_option[CurMoneyIndex()];
                    VmCenter.GetVm<VmNotice>().NoticeInit($"确认兑换{(int)(option.money * DataMng.mInfoGetMoney.data.diamonds_proportion)}钻石", "提示", true, () =>
                    {
                        // ReqJewels runs only if the notice is confirmed. It re-enables
                        // BtnWithdraw once the server replies.
                        ReqJewels(BtnWithdraw);
                    }, BtnWithdraw);
                }
                else if (TogAli.IsOn.Value)
                {
                    if (WithdrawCheck())
                    {
                        WithdrawAli();
                    }
                }

            };
            // Updates the gem preview (when an option is selected) and the button label only when
            // switching on; the Wechat and Ali toggles reset the preview to the bare unit text.
            TogJewels.DelOnTog = (IsOn) =>
            {
                Debug.Log("TogJewels" + TogJewels.IsOn.Value);
                // Only the switch-on transition does anything. Switching off is left to whichever
                // toggle turns on next.
                if (IsOn)
                {
                    int index = CurMoneyIndex();
                    // With no option selected, the preview keeps its previous text, but the button
                    // label still changes to "兑换".
                    if (index != -1)
                    {
                        ItemOption option = DataMng.mInfoGetMoney.data.withdraw_option[index];
                        TxtNumJewel.Value = $"{(int)(option.money * DataMng.mInfoGetMoney.data.diamonds_proportion)}钻石";
                    }
                    TxtBtn.Value = "兑换";
                }
            };
            TogWechat.DelOnTog = (IsOn) =>
            {
                Debug.Log("TogWechat" + TogWechat.IsOn.Value);
                if (IsOn)
                {
                    TxtNumJewel.Value = "钻石";
                    TxtBtn.Value = "提现";
                }
            };
            TogAli.DelOnTog = (isOn) =>
            {
                if (isOn)
                {
                    TxtNumJewel.Value = "钻石";
                    TxtBtn.Value = "提现";
                }
            };
            BtnAliSet.DelOnBtn = () =>
            {
                Debug.Log("设置支付宝");
                // The settings panel is pushed first, and its view model is initialised after
                // that.
                Navigation.Push<UiMyAliMes>();
                VmCenter.GetVm<VmMyAliMes>().InitVm();
                // No request is pending here, so the button is re-enabled at once.
                BtnAliSet.SetEnable(true);
            };
            BtnWXSet.DelOnBtn = () =>
            {
                Debug.Log("设置微信");
                // Same pattern as BtnAliSet, but for the Wechat account settings panel.
                Navigation.Push<UiMyWXMes>();
                VmCenter.GetVm<VmMyWXMes>().InitVm();
                BtnWXSet.SetEnable(true);
            };
        }
        // 请求钻石
        private async void ReqJewels(IBtn Btn)
        {
            // Uses the CurItem cached by the click handler. The query string is turned into JSON
            // arguments by GetJsonArgs.
            string param = $"id={CurItem.MoneyId.Value}&real_name={MonoSingleton<ModelUser>.Instance.UserRealname}";
            InfoTiny retSuccess = await WebUtil.PostSlience<InfoTiny>("pay/pay_exchange", ExternMethod.GetJsonArgs(param));
            // The button is re-enabled and the server's msg is shown, whether the exchange
            // succeeds or fails.
            Btn.SetEnable(true);
            Singleton<UiCenter>.Instance.ShowToast(retSuccess.msg);
            if (retSuccess.success)
            {
                // On success, the gem count and the balance text are taken from the reply.
                MonoSingleton<DataMng>.Instance.FJewel = retSuccess.data.diamond;
                TxtMyMoney.Value = $"<size=80>{retSuccess.data.user_money}<size=60>元</size></size>";
            }

        }
        // 更新界面 信息变更
        public void UpdateVm(InfoGetMyMoney info)
        {
            // Falls back to a fixed tip text when the explain title is null or empty.
            TxtTips.Value = string.IsNullOrEmpty(info.data.explain.title) ? "每日可提现一次，提现申请后次日17点之前到账，具体到账\n金额扣除3 % 手续费。" : info.data.explain.title;
            // Rebuilds the option list from withdraw_option, so the list order follows the server
            // array.
            mList.SetListItem<ItemOption, VmItemWallet>(info.data.withdraw_option);
            TxtMyMoney.Value = $"<size=80>{info.data.user_money}<size=60>元</size></size>";
            UserMoney = info.data.user_money;
            MonoSingleton<ModelUser>.Instance.UserMoney = info.data.user_money.ToString();
            WxAuth = info.data.is_official_accept;
            WithdrawCount = info.data.withdraw_count;
            // The QR link is stored only while is_official_accept is 0. Otherwise AuthQr keeps
            // whatever it held before.
            if (WxAuth == 0)
            {
                AuthQr = info.data.oauth_qr;
            }
            // The first option is preselected whenever the list is non-empty. An empty list leaves
            // nothing selected, and a later withdraw click then shows "请稍后再试".
            if (mList.Value.Count >= 1)
            {
                (mList.Value[0] as VmItemWallet).IsSelect.Value = true;
            }
            IsAliPay.Value = info.data.is_show_alipay_cash; //是否开启支付宝
            IsAliSet.Value = info.data.user_alipay_accout.is_edit;


        }

        // 列表中选中的那一项的位置
        private int CurMoneyIndex()
        {
            // Scans from last to first and returns the highest selected index. CurItem is assigned
            // at each step. With 3 items and item 1 selected: at i=2 CurItem is item 2, which is
            // not selected; at i=1 CurItem is item 1, and 1 is returned. When nothing is selected
            // it returns -1 and leaves CurItem at item 0. An element that is not a VmItemWallet
            // makes the as cast yield null, and IsSelect then throws NullReferenceException.
            for (int i = mList.Value.Count - 1; i >= 0; i--)
            {
                CurItem = mList.Value[i] as VmItemWallet;
                if (CurItem.IsSelect.Value)
                {
                    return i;
                }
            }
            return -1;
        }
        // 提现检测
        private bool WithdrawCheck()
        {
            // Reads MoneyIndex as cached by the click handler, not a fresh scan.
            if (MoneyIndex == -1)
            {
                Singleton<UiCenter>.Instance.ShowToast("请稍后再试");
                BtnWithdraw.Interactable.Value = true;
                return false;
            }
            // The comparison is strict, so a balance equal to the option amount passes. A balance
            // of 1.0 against a 1.0 option passes; 0.5 against 1.0 fails.
            if (UserMoney < CurItem.Money.Value)
            {
                Singleton<UiCenter>.Instance.ShowToast("当前余额不足");
                BtnWithdraw.Interactable.Value = true;
                return false;
            }
            return true;

        }
        // 提现到微信
        private void WithdrawWechat()
        {
            Debug.Log($"今日剩余提现次数：{WithdrawCount}");
            // 实名认证状态 0没有进行实名认证 1：认证中 2：已认证待确认 3：实名认证通过
            if (DataMng.mInfoGetMoney.data.authentication == 0)
            {
                Debug.Log("进行实名认证");
                // Only status 0 redirects to real-name authentication. Statuses 1, 2 and 3
                // continue to the withdrawal.
                Navigation.Push<UiMyAuthen>();
                VmCenter.GetVm<VmMyAuthen>().UpdateVm();
                BtnWithdraw.Interactable.Value = true;
                return;
            }
            // The 0.3 option skips the confirmation dialog and sends an empty id card number.
            if (CurItem.Money.Value == 0.3f)
            {
                // Matches only when the option's float equals 0.3f exactly. The name sent comes
                // from ModelUser, not from the Wechat account data.
                Singleton<WebCenter>.Instance.AsyncWithdraw(BtnWithdraw, CurItem.MoneyId.Value, MonoSingleton<ModelUser>.Instance.UserRealname, "");
            }
            else
            {
                // Every other amount is confirmed first, for example "确认提现到微信10元". Widthdraw runs
                // only on confirm.
                VmCenter.GetVm<VmNotice>().NoticeInit($"确认提现到微信{CurItem.Money.Value}元", "提示", true, () =>
                {
                    Widthdraw( BtnWithdraw);
                }, BtnWithdraw);

            }
        }
        // 提现到支付宝
        private void WithdrawAli()
        {  
            // If the Alipay account, real name or id card number is null or empty, the user goes
            // to the Alipay settings panel instead of withdrawing.
            if (string.IsNullOrEmpty(DataMng.mInfoGetMoney.data.user_alipay_accout.alipay_account) || string.IsNullOrEmpty(DataMng.mInfoGetMoney.data.user_alipay_accout.alipay_realname)
                || string.IsNullOrEmpty(DataMng.mInfoGetMoney.data.user_alipay_accout.idcard_no))
            {
                Debug.Log("进行设置阿里账号");
                Navigation.Push<UiMyAliMes>();
                VmCenter.GetVm<VmMyAliMes>().InitVm();
                BtnWithdraw.Interactable.Value = true;
                return;
            }
            // Shows the option amount, for example "确认提现到支付宝10元". WithdrawToAli runs only on
            // confirm.
            VmCenter.GetVm<VmNotice>().NoticeInit($"确认提现到支付宝{CurItem.Money.Value}元", "提示", true, () =>
            {
                WithdrawToAli(BtnWithdraw);
            }, BtnWithdraw);

        }
        // 提现到微信
        public void Widthdraw(VmBtn btn)
        {
            // 获取是否提现审核状态，审计中，未通过 0 不需要审核 1 需要审核
            if (CurItem.MoneyAudit.Value == 0)
            {
                Debug.Log("提现不需要审核");
                // With MoneyAudit 0, the stored Wechat name and id card number are sent to
                // AsyncWithdraw as they are.
                Singleton<WebCenter>.Instance.AsyncWithdraw(btn, CurItem.MoneyId.Value, DataMng.mInfoGetMoney.data.user_weixin_account.name, DataMng.mInfoGetMoney.data.user_weixin_account.idcard_no);
            }
            else
            {
                Debug.Log("提现需要审核");
                // The audited path needs both the Wechat name and the id card number. If either is
                // null or empty, the user goes to the Wechat settings panel instead.
                if (string.IsNullOrEmpty(DataMng.mInfoGetMoney.data.user_weixin_account.name) || string.IsNullOrEmpty(DataMng.mInfoGetMoney.data.user_weixin_account.idcard_no))
                {
                    Debug.Log("进行设置微信账号");
                    Navigation.Push<UiMyWXMes>();
                    VmCenter.GetVm<VmMyWXMes>().InitVm();
                    // Re-enables the BtnWithdraw field rather than the btn parameter. When the
                    // call comes from WithdrawWechat, they are the same object.
                    BtnWithdraw.Interactable.Value = true;
                    return;
                }

                Singleton<WebCenter>.Instance.AsyncApplyWithdraw(btn, CurItem.MoneyId.Value, DataMng.mInfoGetMoney.data.user_weixin_account.name, DataMng.mInfoGetMoney.data.user_weixin_account.idcard_no);
            }
            
        }   
        // 支付宝提现
        public void WithdrawToAli(VmBtn btn)
        {
            // Alipay withdrawals always go through the apply call, with the arguments in the order
            // real name, account, id card number.
            Singleton<WebCenter>.Instance.AsyncApplyAliWithdraw(btn, CurItem.MoneyId.Value, DataMng.mInfoGetMoney.data.user_alipay_accout.alipay_realname, DataMng.mInfoGetMoney.data.user_alipay_accout.alipay_account,DataMng.mInfoGetMoney.data.user_alipay_accout.idcard_no);
        }
    }

}
