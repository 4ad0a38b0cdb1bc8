/*
 * Defines an empty panel-data type and a UIPanel that binds three choice buttons, their reward
 * views, a timer bar and watch and get buttons to the VmEMSView from VmCenter. Clicks,
 * interactable flags, visibility, icon names, texts and the bar fill all come from the view model,
 * so the whole open-and-claim flow lives there. The panel reacts only through these bindings: its
 * lifecycle hooks do nothing, and clearing drops only the data object.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using CL;
using TMPro;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiEMSViewData : UIPanelData
	{
	}

	/// <summary>
	/// The courier (快递) boxes: open one for free, one more after an ad, then claim (booth/get_reward).
	/// </summary>
	public class UiEMSView : UIPanel
	{
		public const string Name = "UiEMSView";

		[SerializeField] public Button BtnClose;
		[SerializeField] public Button BtnOne;
		[SerializeField] public Button BtnTwo;
		[SerializeField] public Button BtnThree;
		[SerializeField] public GameObject GoRewardOne;
		[SerializeField] public GameObject GoRewardTwo;
		[SerializeField] public GameObject GoRewardThree;
		[SerializeField] public AsyncSpriteLoader IconOne;
		[SerializeField] public AsyncSpriteLoader IconTwo;
		[SerializeField] public AsyncSpriteLoader IconThree;
		[SerializeField] public Text TxtOne;
		[SerializeField] public Text TxtTwo;
		[SerializeField] public Text TxtThree;
		[SerializeField] public GameObject GoBar;
		[SerializeField] public Image ImgBar;
		[SerializeField] public Button BtnWatch;
		[SerializeField] public Button BtnGet;

		private UiEMSViewData mPrivateData = null;
		private BindingSet<UiEMSView, VmEMSView> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// Falls back to a new empty data object when no UiEMSViewData is passed.
			mData = uiData as UiEMSViewData ?? new UiEMSViewData();
			bindingSet = this.CreateBindingSet<UiEMSView, VmEMSView>(VmCenter.GetVm<VmEMSView>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnOne).For(v => v.onClick).To(vm => vm.BtnOne.OnBtn);
			bindingSet.Bind(BtnOne).For(v => v.interactable).To(vm => vm.BtnOne.Interactable.Value);
			// Visibility is bound separately from interactable, so a button can be hidden outright
			// or shown but disabled, depending on which view-model value changes.
			bindingSet.Bind(BtnOne.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnOne.Value);
			bindingSet.Bind(BtnTwo).For(v => v.onClick).To(vm => vm.BtnTwo.OnBtn);
			bindingSet.Bind(BtnTwo).For(v => v.interactable).To(vm => vm.BtnTwo.Interactable.Value);
			bindingSet.Bind(BtnTwo.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnTwo.Value);
			bindingSet.Bind(BtnThree).For(v => v.onClick).To(vm => vm.BtnThree.OnBtn);
			bindingSet.Bind(BtnThree).For(v => v.interactable).To(vm => vm.BtnThree.Interactable.Value);
			bindingSet.Bind(BtnThree.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnThree.Value);
			// Each slot's reward view has its own visibility flag, independent of its button, so
			// the view model can show the reward in place of the button once that box is opened.
			bindingSet.Bind(GoRewardOne).For(v => v.activeSelf).To(vm => vm.ShowRewardImgOne.Value);
			bindingSet.Bind(GoRewardTwo).For(v => v.activeSelf).To(vm => vm.ShowRewardImgTwo.Value);
			bindingSet.Bind(GoRewardThree).For(v => v.activeSelf).To(vm => vm.ShowRewardImgThree.Value);
			// AsyncSpriteLoader receives a sprite name rather than a sprite, so the view model
			// only supplies names and the loader fetches the images.
			bindingSet.Bind(IconOne).For(v => v.SpriteName).To(vm => vm.IconOne.Value);
			bindingSet.Bind(IconTwo).For(v => v.SpriteName).To(vm => vm.IconTwo.Value);
			bindingSet.Bind(IconThree).For(v => v.SpriteName).To(vm => vm.IconThree.Value);
			bindingSet.Bind(TxtOne).For(v => v.text).To(vm => vm.TxtOne.Value);
			bindingSet.Bind(TxtTwo).For(v => v.text).To(vm => vm.TxtTwo.Value);
			bindingSet.Bind(TxtThree).For(v => v.text).To(vm => vm.TxtThree.Value);
			bindingSet.Bind(GoBar).For(v => v.activeSelf).To(vm => vm.ShowBar.Value);
			// Unity clamps Image.fillAmount to the range 0 to 1, so MyTimer is read as a fraction:
			// 0.25 shows a quarter-filled bar, and any value above 1 shows it full.
			bindingSet.Bind(ImgBar).For(v => v.fillAmount).To(vm => vm.MyTimer.Value);
			bindingSet.Bind(BtnWatch).For(v => v.onClick).To(vm => vm.BtnWatch.OnBtn);
			bindingSet.Bind(BtnWatch).For(v => v.interactable).To(vm => vm.BtnWatch.Interactable.Value);
			// The watch and get buttons have their own visibility flags, so the view model can
			// swap one for the other at the same spot.
			bindingSet.Bind(BtnWatch.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnWatch.Value);
			bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);
			bindingSet.Bind(BtnGet).For(v => v.interactable).To(vm => vm.BtnGet.Interactable.Value);
			bindingSet.Bind(BtnGet.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnGet.Value);
			// Every Bind above, including the activeSelf and fillAmount ones, takes effect only
			// once this Build call runs.
			bindingSet.Build();
		}

		/// <summary>
		/// Unlike the ad dialogs, opening does not reorder the panel among its siblings.
		/// </summary>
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
			// Only the data object is released; the serialized controls keep their references.
			mData = null;
		}

		public UiEMSViewData Data
		{
			get { return mData; }
		}

		UiEMSViewData mData
		{
			get
			{
				// Lazily creates an empty data object so that Data never yields null.
				return mPrivateData ?? (mPrivateData = new UiEMSViewData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
