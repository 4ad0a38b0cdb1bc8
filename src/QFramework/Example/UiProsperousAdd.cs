/*
 * Declares an empty data type and a panel that binds its close button and its CUiList to the
 * VmProsperousAdd from VmCenter. The rows themselves come from the view model's mList.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// Holds no fields; it gives the panel its own IUIData type to cast uiData to.
	/// </summary>
	public class UiProsperousAddData : UIPanelData
	{
	}

	/// <summary>
	/// Prosperity task panel bound to the shared VmProsperousAdd.
	/// </summary>
	public class UiProsperousAdd : UIPanel
	{
		public const string Name = "UiProsperousAdd";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;
		[SerializeField] public CUiList mList;

		private UiProsperousAddData mPrivateData;
		BindingSet<UiProsperousAdd, VmProsperousAdd> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiProsperousAddData ?? new UiProsperousAddData();
			bindingSet = this.CreateBindingSet<UiProsperousAdd, VmProsperousAdd>(VmCenter.GetVm<VmProsperousAdd>());
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			// Hands the view model's mList value to the list's ListVm property.
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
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
			TxtTitle = null;
			BtnClose = null;
			mList = null;
			// Clears through the mData setter, so the base mUIData is reset too.
			mData = null;
		}

		public UiProsperousAddData Data
		{
			get { return mData; }
		}

		UiProsperousAddData mData
		{
			// Lazily creates empty data, so Data never returns null.
			get { return mPrivateData ?? (mPrivateData = new UiProsperousAddData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
