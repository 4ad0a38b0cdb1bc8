/*
 * Defines a purchase-confirmation popup that is a thin view over VmShopBuy. On init it takes the
 * view model from VmCenter and binds the title, item name, cost tip and icon sprite name one way
 * to its widgets. It also routes both buttons' clicks, and the buy button's enabled state, to that
 * model. All text and behaviour come from the view model, so every lifecycle hook except OnInit is
 * empty. Panel data is held through the mData property, both in a private field and in the base
 * mUIData.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;

namespace QFramework.Example
{
    public class UiShopBuyData : UIPanelData
    {
    }

    public class UiShopBuy : UIPanel
    {
        private BindingSet<UiShopBuy, VmShopBuy> bsShopBuy;
        public const string Name = "UiShopBuy";
        [SerializeField] public TextMeshProUGUI TxtTitle;
        [SerializeField] public Button BtnClose;
        [SerializeField] public AsyncSpriteLoader IconBuy;
        [SerializeField] public Text TxtNeedNum;
        [SerializeField] public Text TxtBuyTip;
        [SerializeField] public Button BtnBuy;
        private UiShopBuyData mPrivateData = null;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiShopBuyData ?? new UiShopBuyData();

            // Bindings target the VmShopBuy instance VmCenter returns, so texts set later by
            // VmShopBuy.ShopBuy, ShopBuyStaple or ShowExchangeCoin show up here without the panel
            // being told.
            bsShopBuy = this.CreateBindingSet(VmCenter.GetVm<VmShopBuy>());

            bsShopBuy.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
            bsShopBuy.Bind(BtnBuy).For(v => v.interactable).To(vm => vm.BtnBuy.Interactable.Value);
            bsShopBuy.Bind(BtnBuy).For(v => v.onClick).To(vm => vm.BtnBuy.OnBtn);
            bsShopBuy.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            bsShopBuy.Bind(TxtNeedNum).For(v => v.text).To(vm => vm.TxtNeedNum.Value);
            bsShopBuy.Bind(TxtBuyTip).For(v => v.text).To(vm => vm.TxtBuyTip.Value);
            bsShopBuy.Bind(IconBuy).For(v => v.SpriteName).To(vm => vm.TxtImgBuy.Value);

            // None of the Bind calls above take effect until Build runs, so any new binding must
            // be declared before this line.
            bsShopBuy.Build();
        }

        protected override void OnOpen(IUIData uiData = null)
        {
        }

        protected override void OnShow()
        {
        }

        protected override void OnHide()
        {
        }

        protected override void OnClose()
        {

        }

        protected override void ClearUIComponents()
        {
            TxtTitle = null;
            BtnClose = null;
            IconBuy = null;
            TxtNeedNum = null;
            TxtBuyTip = null;
            BtnBuy = null;

            mData = null;
        }

        public UiShopBuyData Data
        {
            get { return mData; }
        }

        private UiShopBuyData mData
        {
            get
            {
                // Lazily creates empty data, so Data never returns null, even after
                // ClearUIComponents has set mData to null.
                return mPrivateData ?? (mPrivateData = new UiShopBuyData());
            }
            set
            {
                // Writing both the base mUIData and the private field keeps the two in step.
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
