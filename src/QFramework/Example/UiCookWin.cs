/*
 * Cook panel that binds its ingredient list, icon, name, price text and two buttons to the shared
 * VmCookWin from VmCenter, once, in OnInit. The binding set pushes view-model values into the
 * widgets and sends button clicks to the view model's handlers. The cook button's interactable
 * state also follows the view model. Panel data sits in a lazily created private field, and each
 * write to it also goes to mUIData.
 */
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
	public class UiCookWin : UIPanel
	{		
		BindingSet<UiCookWin, VmCookWin> bsCookWin;
		
		public CUiList mList;
		
		public const string Name = "UiCookWin";
		
		[SerializeField] public AsyncSpriteLoader Icon;
		[SerializeField] public Text TxtName;
		[SerializeField] public Text TxtPrice;
		[SerializeField] public Button BtnCook;
		[SerializeField] public Button BtnClose;
		
		protected override void OnInit(IUIData uiData = null)
		{
			// Null input, or data of another type, becomes a fresh empty UiCookWinData, so Data is
			// never null after init.
			mData = uiData as UiCookWinData ?? new UiCookWinData();

			bsCookWin = this.CreateBindingSet<UiCookWin, VmCookWin>(VmCenter.GetVm<VmCookWin>());
			bsCookWin.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
			bsCookWin.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			bsCookWin.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
			bsCookWin.Bind(TxtPrice).For(v => v.text).To(vm => vm.TxtPrice.Value);
			bsCookWin.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// BtnCook is bound twice: its interactable flag follows the view model, and its clicks
			// go to the view model's handler.
			bsCookWin.Bind(BtnCook).For(v => v.interactable).To(vm => vm.BtnCook.Interactable.Value);
			bsCookWin.Bind(BtnCook).For(v => v.onClick).To(vm => vm.BtnCook.OnBtn);
			// The bindings declared above take effect only when Build runs.
			bsCookWin.Build();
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
			Icon = null;
			TxtName = null;
			TxtPrice = null;
			BtnCook = null;
			BtnClose = null;
			
			mData = null;
		}
		
		public UiCookWinData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiCookWinData mPrivateData = null;

		UiCookWinData mData
		{
			get
			{
				// The field is created on first read, so Data still returns a new empty instance
				// after ClearUIComponents sets it to null.
				return mPrivateData ?? (mPrivateData = new UiCookWinData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
