/*
 * Defines a dialog panel that mirrors a shared view model onto its widgets, plus a view model that
 * drives a friendship-coin reward dialog. On init the panel fetches VmDlgIconTxtOK from VmCenter
 * and binds three texts, the icon's sprite name and visibility, and both buttons' clicks and
 * interactable states, so the panel only displays what that view model holds. Opening resets the
 * inner Panel scale and shows a banner ad, and hiding removes the banner. VmDlgTipGetFriCoin picks
 * a reward amount from its static type, pushes UiDlgTipGetFriCoin and arms the get button to pay
 * that amount out.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
namespace QFramework.Example
{
    using CL;

	public class UiDlgIconTxtOK : UIPanel
    {
        /// <summary>
        /// Links this panel's widgets to its view model; it is created and built once in OnInit.
        /// </summary>
        private BindingSet<UiDlgIconTxtOK, VmDlgIconTxtOK> bindingSet;
        public const string Name = "UiDlgIconTxtOK";
        [SerializeField]
        public UnityEngine.UI.Button BtnClose;
        [SerializeField]
        public UnityEngine.UI.Button BtnOK;
        [SerializeField]
        public UnityEngine.UI.Text TxtBtn;
        [SerializeField]
        public UnityEngine.UI.Text TxtNum;
        [SerializeField]
        public AsyncSpriteLoader Icon;
        [SerializeField]
        public UnityEngine.UI.Text TxtTitle;

        /// <summary>
        /// Backing store for mData; it stays null until the first read or write.
        /// </summary>
        private UiDlgIconTxtOKData mPrivateData = null;
        protected override void OnInit(IUIData uiData = null)
        {
            // Falls back to a fresh data object when the caller passes null or another IUIData
            // type, so Data is never null after init.
            mData = uiData as UiDlgIconTxtOKData ?? new UiDlgIconTxtOKData();
            // Every instance of this panel binds to the single view model VmCenter returns, so
            // changes made to it appear on whichever panel is open.
            bindingSet = this.CreateBindingSet<UiDlgIconTxtOK, VmDlgIconTxtOK>(VmCenter.GetVm<VmDlgIconTxtOK>());
            bindingSet.Bind(TxtNum).For(v => v.text).To(vm => vm.TxtNum.Value);
            bindingSet.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
            bindingSet.Bind(TxtBtn).For(v => v.text).To(vm => vm.TxtBtn.Value);
            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
            // The icon's GameObject active state follows GoIcon, so the view model can hide the
            // icon entirely rather than just blank its sprite.
            bindingSet.Bind(Icon.gameObject).For(v => v.activeSelf).To(vm => vm.GoIcon.Value);
            bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
            bindingSet.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
            bindingSet.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
             
            // Bindings take effect only when Build runs, so it has to come after every Bind call.
            bindingSet.Build();
        }

        protected override void OnOpen(IUIData uiData = null)
        {
            // Requires a direct child named Panel and restores it to full scale on each open.
            transform.Find("Panel").localScale = Vector3.one;
            AdsMgr.Instance.ShowBanner();
        }
        protected override void OnShow()
        {
        }
        protected override void OnHide()
        {
            // Pairs with the ShowBanner call in OnOpen, so the banner is visible only while this
            // panel is shown.
            AdsMgr.Instance.HideBanner();
        }
        protected override void OnClose()
        {
        }

        /// <summary>
        /// Drops the widget references and the data; assigning null to mData also clears the base
        /// mUIData.
        /// </summary>
        protected override void ClearUIComponents()
        {
            BtnClose = null;
            BtnOK = null;
            TxtBtn = null;
            TxtNum = null;
            Icon = null;
            TxtTitle = null;
            mData = null;
        }
        public UiDlgIconTxtOKData Data
        {
            get
            {
                return mData;
            }
        }

        /// <summary>
        /// Reads create a data object lazily; writes update both the base mUIData and the private
        /// field so the two stay in step.
        /// </summary>
        private UiDlgIconTxtOKData mData
        {
            get
            {
                return mPrivateData ?? (mPrivateData = new UiDlgIconTxtOKData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
    public class VmDlgTipGetFriCoin : VmBase
    {
        public VmString TxtTips = new VmString();
        public VmBtn BtnGet = new VmBtn();
        /// <summary>
        /// Chooses the reward tier: 2 uses lower_ads, 3 uses high_ads, and any other value keeps
        /// the free amount. It is static, so it is shared by all instances and must be set before
        /// ShowUi.
        /// </summary>
        public static int type = 1;
        /// <summary>
        /// The entry of DataFriIndex.user_beer_data that the beer dialog (VmFriBeerRec) shows.
        /// </summary>
        public static int curBeerIndex = 0;
        public void ShowUi()
        {
            BlackBg.Push<UiDlgTipGetFriCoin>();
            float amount = DataMng.mFriIndex.data.give_fcoin_configure.free;
            switch (type)
            {
                case 2:
                    amount = DataMng.mFriIndex.data.give_fcoin_configure.lower_ads;
                    break;
                case 3:
                    amount = DataMng.mFriIndex.data.give_fcoin_configure.high_ads;
                    break;
            }
            // For example, with type 3 and a high_ads of 50, the text shows 50 and a click adds 50
            // to both FriCoin and TodayCoin.
            TxtTips.Value = string.Format("获得{0}友谊金币", amount);
            // The lambda captures amount, so a click grants the value computed in this call even
            // if the configuration changes afterwards.
            BtnGet.DelOnBtn = () =>
            {
                BlackBg.Pop();
                MonoSingleton<DataMng>.Instance.FriCoin += amount;
                MonoSingleton<DataMng>.Instance.TodayCoin += amount;
                VmCenter.GetVm<VmFriVIsitInfo>().SetCountDown();
                // After the coins are granted, the visit countdown is restarted and the ad manager
                // is called with 10.
                AdsMgr.Instance.ShowMustClose(10);
            };
        }
    }
}
