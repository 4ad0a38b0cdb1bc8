/*
 * Shows a friend-coin shop pop-up bound to VmFriCoinShop, with the close button, coin text, tips
 * text and CUiList scroll view each bound to a view-model member. VmFriCoinShop.ShowUi pushes the
 * panel onto BlackBg at the PopUI level, then posts to integral/index. When the reply code is 1,
 * it fills the tips and the list. The close button pops BlackBg.
 */
using System;
using CL;
using CL.Common;
using Doozy.Engine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiFriCoinShopData : UIPanelData
	{
	}
	public class UiFriCoinShop :UIPanel
	{
        private BindingSet<UiFriCoinShop, VmFriCoinShop> bsCoinshop;
        public const string Name = "UiFriCoinShop";

        [SerializeField]public Button BtnClose;
        [SerializeField]public Text TxtFriCoinNum;
        [SerializeField]public CUiList ScrollView;
        [SerializeField]public UiItemShopFriend ItemShop;
        [SerializeField]public Text TxtTips;
		private UiFriCoinShopData mPrivateData;

        protected override void OnInit(IUIData uiData = null)
        {
			// A missing or differently typed uiData falls back to an empty UiFriCoinShopData.
			mData = uiData as UiFriCoinShopData ?? new UiFriCoinShopData();
            bsCoinshop = this.CreateBindingSet(VmCenter.GetVm<VmFriCoinShop>());

            bsCoinshop.Bind(BtnClose)
                .For(v => v.onClick)
                .To(vm => vm.BtnClose.OnBtn);
            
            bsCoinshop.Bind(TxtFriCoinNum)
                .For(v => v.text)
                .To(vm => vm.TxtFriCoinNum.Value);
            bsCoinshop.Bind(TxtTips)
                .For(v => v.text)
                .To(vm => vm.TxtTips.Value);
            // ScrollView.ListVm follows mList, so the SetListItem call in ShowUi is what fills the
            // on-screen list.
            bsCoinshop.Bind(ScrollView)
                .For(v => v.ListVm)
                .To(vm => vm.mList.Value);
            bsCoinshop.Build();
        }

        protected override void OnOpen(IUIData uiData = null)
        {
            AdsMgr.Instance.ShowBanner();
        }
        
		protected override void OnShow()
		{
          
		}

        protected override void OnHide()
        {
            AdsMgr.Instance.HideBanner();
        }

        protected override void OnClose()
		{
           
		}
        /// <summary>
        /// Drops the serialized references and the data; Data afterwards returns a new empty
        /// instance from the lazy getter.
        /// </summary>
        protected override void ClearUIComponents()
		{
            BtnClose = null;
            TxtFriCoinNum = null;
            ScrollView = null;
            ItemShop = null;
            TxtTips = null;
            mData = null;
		}

		public UiFriCoinShopData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiFriCoinShopData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiFriCoinShopData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}

    public class VmFriCoinShop : VmBase
    {
        public VmBtn BtnClose = new VmBtn();
        public VmString TxtFriCoinNum = new VmString();
        public VmString TxtTips = new VmString();
        public VmList mList=new VmList();
        public void UpdateVm()
        {
           
        }
        /// <summary>
        /// Because this is async void, callers cannot await the request or catch its exceptions,
        /// and the panel appears before the reply arrives, showing whatever the view model already
        /// held.
        /// </summary>
        public async void ShowUi()
        {
            BlackBg.Push<UiFriCoinShop>(UILevel.PopUI,bgLevel:UILevel.PopUI);
            var data=await WebUtil.Instance.RequestPost<FriShop>("integral/index","");
            // Any code other than 1 leaves the tips and list unchanged.
            if (data.code == 1)
            {
                TxtTips.Value = data.data.need_desc;
                mList.SetListItem<ModeItemShop,VmItemShopFriend>(data.data.list);
            }
        }

        public VmFriCoinShop()
        {
            BtnClose.DelOnBtn = () =>
            {
                // Closing goes through BlackBg.Pop, matching the Push in ShowUi.
                BlackBg.Pop();
            };
        }
    }
}
