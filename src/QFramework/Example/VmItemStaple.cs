/*
 * Backs one staple or fragment entry: SetItem fills the display strings from an ItemStaple and
 * installs the three button handlers. The static DataMng.mOldItemStaple remembers the last clicked
 * entry, so opening one entry closes any other. The compose and trade handlers choose between
 * UiCenter windows and toasts based on the item's counts, level and seller status.
 */
using UnityEngine;
using System;
using TDHttp.Core;
using QFramework;
using UserVo = InfoLogin.InfoLoginUserinfo.InfoLoginUserinfoUser;

namespace QFramework.Example
{
    public class VmItemStaple : VmBase
    {
        public VmString Icon = new VmString();
        public VmString TxtNameAndNum = new VmString();
        public VmString TxtLevel = new VmString();
        public VmBool IsClick = new VmBool(false);

        public VmBtn BtnClick = new VmBtn();
        public VmBtn BtnComp = new VmBtn();
        public VmBtn BtnTrade = new VmBtn();

        /// <summary>
        /// The handlers read this field when they are clicked, so they act on whatever item the
        /// latest SetItem stored.
        /// </summary>
        ItemStaple item;

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);

            item = val as ItemStaple;
            Icon.Value = item.thumb;
            TxtNameAndNum.Value = $"{item.staple_num}个";
            TxtLevel.Value = $"{item.level}级";
            // A positive fragment_num marks a fragment, so the count shows fragment_num and the
            // level label shows the name instead. For example, staple_num 3, level 2 and
            // fragment_num 0 give "3个" and "2级".
            if (item.fragment_num > 0)
            {
                TxtNameAndNum.Value = $"{item.fragment_num}个";
                TxtLevel.Value = item.name ?? "";
            }

            BtnClick.DelOnBtn =
                () =>
                {
                    Debug.Log("Click");

                    // Keeps at most one entry open: with A open, clicking B closes A and opens B,
                    // and clicking B again toggles B closed.
                    if (DataMng.mOldItemStaple != null && DataMng.mOldItemStaple.IsClick.Value && DataMng.mOldItemStaple != this)
                    {
                        DataMng.mOldItemStaple.IsClick.Value = false;
                    }

                    DataMng.mOldItemStaple = this;

                    IsClick.Value = !IsClick.Value;

                    // Compose and trade are enabled on every click, whether the entry opened or
                    // closed.
                    BtnComp.Interactable.Value = true;
                    BtnTrade.Interactable.Value = true;
                };

            BtnComp.DelOnBtn =
                () =>
                {
                    Debug.Log("合成");
                    BtnComp.Interactable.Value = true;

                    // Branch order matters: a fragment entry (fragment_num > 0) below
                    // compose_num stops at the toast. The staple_num check runs only for a
                    // staple, whose fragment_num is zero or negative.
                    if (item.fragment_num > 0 && item.fragment_num >= item.compose_num)
                    {
                        QFramework.Singleton<UiCenter>.Instance.ComposeCook(this);
                    }
                    else if (item.fragment_num > 0)
                    {
                        QFramework.Singleton<UiCenter>.Instance.ShowToast($"需要{item.compose_num}个才能合成");
                    }
                    else if(item.staple_num < item.need_num)
                    {
                        // For example, staple_num 2 with need_num 3 shows this toast, while
                        // staple_num 3 reaches ShowCompose.
                        QFramework.Singleton<UiCenter>.Instance.ShowToast($"需要{item.need_num}个才能合成");
                    }

                    else
                    {
                        QFramework.Singleton<UiCenter>.Instance.ShowCompose(item);
                    }
                };

            BtnTrade.DelOnBtn =
                () =>
                {
                    Debug.Log("交易");
                    BtnTrade.Interactable.Value = true;

                    if (item.fragment_num > 0)
                    {
                        QFramework.Singleton<UiCenter>.Instance.ShowToast("暂未开放，敬请期待！");
                    }
                    else
                    if (item.seller_status == 1)
                    {
                        QFramework.Singleton<UiCenter>.Instance.ShowTradeWin(item);
                       
                    }
                    else
                    {
                        // A non-fragment whose seller_status is not 1 gets a toast naming level +
                        // 1, so a level-2 entry shows 3.
                        QFramework.Singleton<UiCenter>.Instance.ShowToast($"至少{item.level + 1}级才能售卖");
                      
                    }

                };

        }

        /// <summary>
        /// Posts the mItem's fragment_id as JSON to integral/give_goods and awaits the reply. It
        /// then re-enables BtnComp before the reply's success flag is checked.
        /// </summary>
        async void ComposeCook()
        {
            var item = mItem as ItemStaple;
            string args = $"fragment_id={item.fragment_id}";
            Debug.Log(args);
            InfoFriCompose infoFriCompose = await QFramework.Singleton<WebUtil>.Instance.RequestPost<InfoFriCompose>("integral/give_goods",ExternMethod.GetJsonArgs(args));
            BtnComp.SetEnable(true);
            if (infoFriCompose.success)
            {

            }
        }



    }
}
