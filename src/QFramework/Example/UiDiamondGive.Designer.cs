using UnityEngine;
using QFramework;
using UnityEngine.UI;
using CL;
using DG.Tweening;
using Spine.Unity;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiDiamondGiveData : UIPanelData
	{
	}
	public class UiDiamondGive : UIPanel
	{		
		BindingSet<UiDiamondGive, VmDiamondGive> bsDiamondGive;
		
		public const string Name = "UiDiamondGive";
		
		[SerializeField] public TMPro.TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;
		[SerializeField] public UnityEngine.UI.InputField InputId;
		[SerializeField] public AsyncSpriteLoader HeadIcon;
		[SerializeField] public Text TxtUserName;
		[SerializeField] public UnityEngine.UI.InputField InputNum;
		[SerializeField] public Text TxtCoinNum;
		[SerializeField] public Text TxtTip;
		[SerializeField] public Button BtnOK;
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDiamondGiveData ?? new UiDiamondGiveData();

			bsDiamondGive = this.CreateBindingSet<UiDiamondGive, VmDiamondGive>(VmCenter.GetVm<VmDiamondGive>());
			bsDiamondGive.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bsDiamondGive.Bind(BtnOK).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
			bsDiamondGive.Bind(BtnOK).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			bsDiamondGive.Bind(InputId).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtInputId.Value);
			bsDiamondGive.Bind(InputId).For(v => v.onEndEdit).To(vm => vm.mEndEdit);
			bsDiamondGive.Bind(InputNum).For(v => v.text, v => v.onEndEdit).To(vm => vm.TxtInputNum.Value);
			bsDiamondGive.Bind(HeadIcon).For(v => v.SpriteName).To(vm => vm.HeadUrl.Value);
			bsDiamondGive.Bind(TxtUserName).For(v => v.text).To(vm => vm.UserName.Value);
			bsDiamondGive.Bind(HeadIcon.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowInfo.Value);
			bsDiamondGive.Bind(TxtCoinNum).For(v => v.text).To(vm => vm.TxtCoinNum.Value);
			bsDiamondGive.Bind(TxtTip).For(v => v.text).To(vm => vm.TxtTip.Value);
			bsDiamondGive.Build();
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
		
		protected override void ClearUIComponents() 
		{	
			TxtTitle = null;
			BtnClose = null;
			InputId = null;
			HeadIcon = null;
			TxtUserName = null;
			InputNum = null;
			TxtCoinNum = null;
			TxtTip = null;
			BtnOK = null;
			
			mData = null;
		}
		
		public UiDiamondGiveData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiDiamondGiveData mPrivateData = null;

		UiDiamondGiveData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiDiamondGiveData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
