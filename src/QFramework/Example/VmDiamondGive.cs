/*
 * View model for the diamond-gift panel. The OK button checks, in order, for an empty ID, a
 * non-digit ID, an empty amount, a badly formed amount and a fractional amount. At the first
 * failure it shows a toast and re-enables the button; if all pass, it sends ReqDiamondGive.
 * mEndEdit, bound to the ID field's end-of-edit event, looks up the entered ID with
 * ReqFriVisitQuery. UpdateVm clears the inputs, enables OK and shows the diamond count.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using DG.Tweening;
using CL;
using System.Text.RegularExpressions;

namespace QFramework.Example
{
    /// <summary>
    /// 这里填写的注释： 按钮点击事件
    /// </summary>
    public class VmDiamondGive : VmBase
    {
        public VmString TxtTitle = new VmString();
        public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnOK = new VmBtn();
        public VmString TxtInputId = new VmString();
        public VmString TxtInputNum = new VmString();
        public VmString HeadUrl = new VmString();
        public VmString UserName = new VmString();
        public VmBool IsShowInfo = new VmBool();
        public VmString TxtCoinNum = new VmString();
        public VmString TxtTip = new VmString();
        
        /// <summary>
        /// The last ID sent for lookup. It starts empty, and empty input returns early, so it
        /// cannot match before the first query.
        /// </summary>
        string queriedId = "";
        /// <summary>
        /// Matches digits only. For example, "123" passes, while "12a" and "" fail.
        /// </summary>
        Regex idRegex = new Regex("^\\d+$");
        //构造函数里添加逻辑
        public VmDiamondGive()
        {
            //按钮的点击事件添加
            BtnClose.DelOnBtn = () =>
            {
                BlackBg.Pop();
            };
            
            // OK starts disabled, and UpdateVm enables it.
            BtnOK.Interactable.Value = false;
            //按钮的点击事件添加
            BtnOK.DelOnBtn = () =>
            {
                // This local regex shadows the field with the same pattern.
                Regex idRegex = new Regex("^\\d+$");
                //检查是否为空
                if (StringExtention.IsNullOrEmpty(TxtInputId.Value))
                {
                    UiCenter.Instance.ShowToast("请输入好友ID");
                    BtnOK.Interactable.Value = true;
                    return;
                }
                //检查是否为数字
                if (!idRegex.Match(TxtInputId.Value).Success)
                {                
                    UiCenter.Instance.ShowToast("ID格式错误，请重新输入");
                    BtnOK.Interactable.Value = true;
                    return;
                }
                else { Debug.Log("转赠ID：" + TxtInputId.Value); }

                // Accepts digits, optionally followed by ".0" or ".00". For example, "5", "5.0"
                // and "5.00" pass, while "5.5" and "5." fail.
                Regex numRegex = new Regex("^[\\d]+(\\.0|\\.00)?$");
                //检查是否为空
                if (StringExtention.IsNullOrEmpty(TxtInputNum.Value))
                {
                    UiCenter.Instance.ShowToast("请输入转赠数量");
                    BtnOK.Interactable.Value = true;
                    return;
                }
                //检查是否为数字
                if (!numRegex.Match(TxtInputNum.Value).Success)
                {                
                    UiCenter.Instance.ShowToast("数量格式错误，请重新输入");
                    BtnOK.Interactable.Value = true;
                    return;
                }

                // This rejects "5.0" and "5.00" even though numRegex accepted them, so only plain
                // digit strings reach the request.
                if (TxtInputNum.Value.Contains("."))
                {
                    UiCenter.Instance.ShowToast("转增的数量需要为整数");
                    BtnOK.Interactable.Value = true;
                    return;
                }
                // Both inputs are passed on as the raw strings, together with the button.
                WebCenter.Instance.ReqDiamondGive(TxtInputId.Value, TxtInputNum.Value, BtnOK);
            };

            mEndEdit = new System.Action<string>((value) => {
                if (StringExtention.IsNullOrEmpty(value))
                {
                    return;
                }
                // Editing the ID again with the same value shows the earlier lookup without asking
                // the server again, once that lookup found a user.
                if (value == queriedId && !StringExtention.IsNullOrEmpty(UserName.Value))
                {
                    IsShowInfo.Value = true;
                    return;
                }

                //检查是否为数字
                if (!idRegex.Match(TxtInputId.Value).Success)
                {                
                    UiCenter.Instance.ShowToast("ID格式错误，请重新输入");
                    BtnOK.Interactable.Value = true;
                    return;
                }

                // The previous user's icon and name are cleared and hidden, so they are not shown
                // for the new ID.
                HeadUrl.Value = "";
                UserName.Value = "";
                IsShowInfo.Value = false;
                // The ID is remembered before the reply arrives; a repeat of it is treated as
                // already looked up once the reply has found the user.
                queriedId = value;
                Debug.Log("Input ID: " + value);
                WebCenter.Instance.ReqFriVisitQuery(value, 2);
            });
        }
        /// <summary>
        /// This is public so UiDiamondGive can bind it to InputId.onEndEdit.
        /// </summary>
        public System.Action<string> mEndEdit;

        public void UpdateVm()
        {
            ResetInput();
            BtnOK.Interactable.Value = true;
            // For example, FJewel 30 gives "拥有钻石数量：30".
            TxtCoinNum.Value = string.Format("拥有钻石数量：{0}", MonoSingleton<DataMng>.Instance.FJewel);
        }

        /// <summary>
        /// queriedId and UserName are kept, so entering the same found ID after a reset shows the
        /// earlier user again without a request.
        /// </summary>
        public void ResetInput()
        {
            TxtInputId.Value = "";
            TxtInputNum.Value = "";
            IsShowInfo.Value = false;
        }
    }
}
