/*
 * Progress panel: OnInit binds its single slider one way to the view model from VmCenter, so the
 * bar moves whenever that value changes.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiLoadingResData : UIPanelData
	{
	}

	/// <summary>
	/// Preload screen whose bar PdPreload fills (VmLoadingRes.mBarPrecent).
	/// </summary>
	public class UiLoadingRes : UIPanel
	{
		public const string Name = "UiLoadingRes";

		[SerializeField] public Slider BarPrecent;

		private UiLoadingResData mPrivateData = null;
		private BindingSet<UiLoadingRes, VmLoadingRes> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiLoadingResData ?? new UiLoadingResData();
			// global:: makes VmCenter resolve from the root namespace, not from any type of that
			// name inside QFramework.
			bindingSet = this.CreateBindingSet<UiLoadingRes, VmLoadingRes>(global::VmCenter.GetVm<VmLoadingRes>());
			// Unity clamps Slider.value into the slider's min and max, so the model's value must
			// use that range. With the default range of 0 to 1, a value of 0.25 fills a quarter of
			// the bar.
			bindingSet.Bind(BarPrecent).For(v => v.value).To(vm => vm.mBarPrecent.Value);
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
			BarPrecent = null;
			mData = null;
		}

		public UiLoadingResData Data
		{
			get { return mData; }
		}

		UiLoadingResData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiLoadingResData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
