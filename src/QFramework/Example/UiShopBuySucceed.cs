/*
 * Defines the popup shown after a successful shop purchase, as a view bound to VmShopBuySucceed.
 * OnInit takes the view model from VmCenter and binds the OK and close clicks to the model's
 * handlers. It also binds the icon sprite name, item name and tip text to the widgets, then builds
 * the set. The model fills those values and pushes this panel itself, so the other lifecycle hooks
 * do nothing. Panel data goes through mData into both a private field and the base mUIData.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;

namespace QFramework.Example
{
    // Generate Id:44edd917-c0a7-4f34-b225-5f52d1640866
    public class UiShopBuySucceedData : UIPanelData
    {
    }

    public class UiShopBuySucceed : UIPanel
    {
        [SerializeField] public Button BtnOk;
        [SerializeField] public Button BtnClose;
        /// <summary>
        /// Unity serializes public fields even without SerializeField, so this can still be
        /// assigned in the inspector.
        /// </summary>
        public AsyncSpriteLoader IconBuy;
        [SerializeField] public Text TxtBuyName;
        [SerializeField] public Text TxtBuyTip;
        private BindingSet<UiShopBuySucceed, VmShopBuySucceed> bindingSet;
        public const string Name = "UiShopBuySucceed";
        private UiShopBuySucceedData mPrivateData = null;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiShopBuySucceedData ?? new UiShopBuySucceedData();

            bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmShopBuySucceed>());

            bindingSet.Bind(BtnOk).For(v => v.onClick).To(vm => vm.BtnOk.OnBtn);
            bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
            bindingSet.Bind(IconBuy).For(v => v.SpriteName).To(vm => vm.IconBuy.Value);
            bindingSet.Bind(TxtBuyName).For(v => v.text).To(vm => vm.TxtBuyName.Value);
            bindingSet.Bind(TxtBuyTip).For(v => v.text).To(vm => vm.TxtBuyTip.Value);

            // The bindings declared above only become active once Build is called.
            bindingSet.Build();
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
            BtnClose = null;
            TxtBuyName = null;
            TxtBuyTip = null;
            BtnOk = null;

            mData = null;
        }

        public UiShopBuySucceedData Data
        {
            get { return mData; }
        }

        private UiShopBuySucceedData mData
        {
            get
            {
                // Lazily recreates the data object, so Data returns a fresh empty instance rather
                // than null after ClearUIComponents.
                return mPrivateData ?? (mPrivateData = new UiShopBuySucceedData());
            }
            set
            {
                mUIData = value;
                mPrivateData = value;
            }
        }
    }
}
