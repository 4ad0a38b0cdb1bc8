/*
 * A popup panel for cooking and compose results, with a title, a rare-food icon, a decoration
 * image, a tip text, and OK and Close buttons. OnInit binds each widget to a field of the
 * VmCookTip obtained from VmCenter. The view model's IsSucc flag controls whether the icon and the
 * decoration image are active, so they appear only in success states and stay hidden while
 * waiting. Button clicks go to the view model's commands, which pop the panel and reset its text.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Contexts;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using CL;
using DG.Tweening;
using Loxodon.Framework.Views;
using QFramework;
namespace QFramework.Example
{
	public class UiCookTipData : UIPanelData
	{
	}

	public class UiCookTip : UIPanel
	{
		public const string Name = "UiCookTip";
		
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public TextMeshProUGUI TxtTitle;
		[SerializeField]
		public AsyncSpriteLoader IconRareFood;
		[SerializeField]
		public Text TxtCookTip;
		[SerializeField]
		public Button BtnOk;
		[SerializeField]
		public Image ImgDec;


		private UiCookTipData mPrivateData;
		BindingSet<UiCookTip, VmCookTip> bsCookTip;
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// When uiData is null or of another type, a fresh empty UiCookTipData is used instead.
			mData = uiData as UiCookTipData ?? new UiCookTipData();
			bsCookTip = this.CreateBindingSet<UiCookTip, VmCookTip>(VmCenter.GetVm<VmCookTip>());
			bsCookTip.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			bsCookTip.Bind(IconRareFood).For(v => v.SpriteName).To(vm => vm.IconRareFood.Value);
			// Both the icon and ImgDec follow IsSucc; for example, UpdateWaitVm sets IsSucc to
			// false, which hides them both during cooking.
			bsCookTip.Bind(IconRareFood.gameObject).For(v => v.activeSelf).To(vm => vm.IsSucc.Value);
			bsCookTip.Bind(ImgDec.gameObject).For(v => v.activeSelf).To(vm => vm.IsSucc.Value);
			bsCookTip.Bind(TxtCookTip).For(v => v.text).To(vm => vm.TxtCookTip.Value);
			bsCookTip.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bsCookTip.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// The view field is named BtnOk while the view model field is named BtnOK; the two are
			// paired here.
			bsCookTip.Bind(BtnOk).For(v => v.interactable).To(vm => vm.BtnOK.Interactable.Value);
			bsCookTip.Bind(BtnOk).For(v => v.onClick).To(vm => vm.BtnOK.OnBtn);
			bsCookTip.Build();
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
		

		#region UI Components AutoGenerate

		protected override void ClearUIComponents()
		{
			BtnClose = null;
			TxtTitle = null;
			IconRareFood = null;
			TxtCookTip = null;
			BtnOk = null;
			ImgDec = null;
			
			mData = null;
		}
		
		public UiCookTipData Data
		{
			get { return mData; }
		}

		UiCookTipData mData
		{
			get
			{
				// The getter creates the data lazily, so Data stays non-null after
				// ClearUIComponents clears it.
				return mPrivateData ?? (mPrivateData = new UiCookTipData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		#endregion
	}
}
