/*
 * Shows a one-line toast whose text comes from the shared VmToast. OnOpen moves the panel to the
 * top of its siblings and schedules HideSelf after two seconds. Each open cancels any pending hide
 * first, so the toast stays for two seconds after the latest open.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiToastData : UIPanelData
	{
	}

	/// <summary>
	/// A short text tip over everything; it hides itself two seconds after each show.
	/// </summary>
	public class UiToast : UIPanel
	{
		public const string Name = "UiToast";

		[SerializeField] public Text TxtTips;

		private UiToastData mPrivateData = null;
		private BindingSet<UiToast, VmToast> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiToastData ?? new UiToastData();
			bindingSet = this.CreateBindingSet<UiToast, VmToast>(VmCenter.GetVm<VmToast>());
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			bindingSet.Build();
		}

		private void HideSelf()
		{
			// HideSelf is reached only through Invoke by its name, so renaming it breaks the timer
			// without a compile error.
			UIKit.HidePanel<UiToast>();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			// As the last sibling, the panel draws on top of the others under the same parent.
			transform.SetAsLastSibling();
			// Without the cancel, an earlier timer could hide a toast that was opened again less
			// than two seconds later.
			CancelInvoke("HideSelf");
			Invoke("HideSelf", 2f);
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
			TxtTips = null;
			mData = null;
		}

		public UiToastData Data
		{
			get { return mData; }
		}

		UiToastData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiToastData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
