/*
 * Unity UI panel that shows a single draw result or a confirmation for a chosen item. On init it
 * gets the shared VmSnackDrawGet model and binds the two buttons, the title and text labels, the
 * icon sprite name and the close button's visibility to that model's values. The model decides the
 * content and the button actions, so the panel only mirrors it. The data class has no fields and
 * exists so the typed Data accessor always has a value.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiSnackDrawGetData : UIPanelData
	{
		public UiSnackDrawGetData()
		{
		}
	}
	public class UiSnackDrawGet : UIPanel
	{
		public CL.AsyncSpriteLoader Icon;
		public const string Name = "UiSnackDrawGet";


		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Text TxtGetType;
		[SerializeField] public Button BtnGet;
		[SerializeField] public TextMeshProUGUI TxtBtn;
		[SerializeField] public Button BtnClose;
		
		private UiSnackDrawGetData mPrivateData = null;

		private BindingSet<UiSnackDrawGet, VmSnackDrawGet> bindingSet;
		protected override void OnInit(IUIData uiData = null)
		{
			// Falls back to an empty data object when no data, or data of another type, is passed
			// in.
			mData = uiData as UiSnackDrawGetData ?? new UiSnackDrawGetData();
			
			// The view model comes from the shared VmCenter lookup, so values a caller sets on
			// that model show up here. None of the bindings below take effect until Build is
			// called.
			bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmSnackDrawGet>());
			
			bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);
			
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			
			bindingSet.Bind(TxtGetType).For(v => v.text).To(vm => vm.TxtGetType.Value);
			bindingSet.Bind(TxtBtn).For(v => v.text).To(vm => vm.TxtBtn.Value);
			bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);

			// Close-button visibility is bound through the button's GameObject active state, so
			// ShowBtnClose shows and hides the whole object.
			bindingSet.Bind(BtnClose.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnClose.Value);

			bindingSet.Bind(TxtTitle).For(v=>v.text).To(vm=>vm.TxtTitle.Value);
			
			bindingSet.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			
		}
		protected override void OnShow(){}
		protected override void OnHide(){}
		protected override void OnClose()
		{

		}

		protected override void ClearUIComponents()
		{
			TxtTitle = null;
			TxtGetType = null;
			BtnGet = null;
			TxtBtn = null;
			BtnClose = null;
			mData = null;
		}

		public UiSnackDrawGetData Data => mData;

		/// <summary>
		/// The setter writes both the base-class data field and the private cache. When the cache
		/// is null, for example after ClearUIComponents assigns null, the getter creates a new
		/// empty data object.
		/// </summary>
		private UiSnackDrawGetData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiSnackDrawGetData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
