/*
 * A panel that lists rare foods through a CUiList whose ListVm is bound to the list held by
 * VmCookList. A click on the background button runs the view model's close command, which pops the
 * black background. Only OnInit does any work; the other lifecycle hooks are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Contexts;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using CL;

namespace QFramework.Example
{
	public class UiCookListData : UIPanelData
	{
	}

	public class UiCookList : UIPanel
	{
		public const string Name = "UiCookList";
		
		[SerializeField]
		public Button BtnClose;
		public Button BgClose;
		public CL.CUiList RareFoodList;
		
		private UiCookListData mPrivateData;
		BindingSet<UiCookList, VmCookList> bsCookList;
		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiCookListData ?? new UiCookListData();
			bsCookList = this.CreateBindingSet<UiCookList, VmCookList>(VmCenter.GetVm<VmCookList>());
			// Binding ListVm lets the list widget rebuild its rows whenever VmCookList.UpdateVm
			// replaces the list contents.
			bsCookList.Bind(RareFoodList).For(v => v.ListVm).To(vm => vm.mList.Value);
			// The background button BgClose, not BtnClose, is the one wired to the view model's
			// close command here.
			bsCookList.Bind(BgClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bsCookList.Build();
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
			
			mData = null;
		}
		
		public UiCookListData Data
		{
			get { return mData; }
		}

		UiCookListData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiCookListData());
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
