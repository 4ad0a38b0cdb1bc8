/*
 * Shows the reward-collect popup by binding, in OnInit, the icon's sprite name, the amount text
 * and the close and collect buttons to VmMillionaireGet. The view model opens this panel and then
 * fills Icon and TxtGetNum, so the shown values arrive through the binding set rather than through
 * OnOpen. Panel data is kept in a lazily created field that is mirrored into mUIData.
 */
using CL;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;

namespace QFramework.Example
{
	public class UiMillionaireGetData : UIPanelData
	{
	}
	public class UiMillionaireGet : UIPanel
	{
		public const string Name = "UiMillionaireGet";

		public AsyncSpriteLoader Icon;
		public Button BtnClose;
		public Button BtnGet;
		[SerializeField] public Text TxtGetNum;
		private UiMillionaireGetData mPrivateData = null;
		private BindingSet<UiMillionaireGet, VmMillionaireGet> bindingSet;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiMillionaireGetData ?? new UiMillionaireGetData();
			// please add init code here
			bindingSet = this.CreateBindingSet<UiMillionaireGet, VmMillionaireGet>(VmCenter.GetVm<VmMillionaireGet>());
			// Icon is fed a sprite name string from the view model, not a sprite object.
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);
			bindingSet.Bind(TxtGetNum).For(v => v.text).To(vm => vm.TxtGetNum.Value);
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
			TxtGetNum = null;

			mData = null;
		}

		public UiMillionaireGetData Data
		{
			get { return mData; }
		}

		UiMillionaireGetData mData
		{
			// Lazy creation keeps Data non-null even after ClearUIComponents sets mData to null.
			get { return mPrivateData ?? (mPrivateData = new UiMillionaireGetData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
