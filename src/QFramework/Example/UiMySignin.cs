/*
 * Builds the sign-in page. OnInit wraps the panel data, binds three text fields and the day list
 * to the view model from VmCenter, and calls Build. The page has no buttons of its own; the
 * displayed text and list content follow the view model.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;
using QFramework;

namespace QFramework.Example
{
	public class UiMySigninData : UIPanelData
	{
	}

	/// <summary>
	/// Sign-in page, pushed through Navigation and bound to the shared VmMySignin.
	/// </summary>
	public class UiMySignin : UIPanel
	{
		public const string Name = "UiMySignin";

		[SerializeField]
		public Text TxtDays;
		[SerializeField]
		public Text TxtRule;
		[SerializeField]
		public Text TxtDesc;
		[SerializeField]
		public CUiList mList;

		private UiMySigninData mPrivateData = null;
		private BindingSet<UiMySignin, VmMySignin> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// Null or foreign uiData is replaced by a new empty UiMySigninData.
			mData = uiData as UiMySigninData ?? new UiMySigninData();
			bindingSet = this.CreateBindingSet<UiMySignin, VmMySignin>(VmCenter.GetVm<VmMySignin>());
			bindingSet.Bind(TxtDays).For(v => v.text).To(vm => vm.TxtDays.Value);
			bindingSet.Bind(TxtRule).For(v => v.text).To(vm => vm.TxtRule.Value);
			bindingSet.Bind(TxtDesc).For(v => v.text).To(vm => vm.TxtDesc.Value);
			// The list's ListVm tracks vm.mList.Value, so replacing that value in the view model
			// changes what the list shows.
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
			// Applies all four bindings together.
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
			TxtDays = null;
			TxtRule = null;
			TxtDesc = null;
			mList = null;
			// Assigning through the setter also sets mUIData to null.
			mData = null;
		}

		public UiMySigninData Data
		{
			get { return mData; }
		}

		UiMySigninData mData
		{
			get
			{
				// Recreates the data lazily, so Data is never null.
				return mPrivateData ?? (mPrivateData = new UiMySigninData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
