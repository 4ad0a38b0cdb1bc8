/*
 * Result dialog with a tip text and an OK button, both bound to VmBoothUpStar. The view model
 * supplies the text, decides whether OK can be pressed and handles the click.
 */
using UnityEngine;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiBoothUpStarData : UIPanelData
	{
	}

	/// <summary>
	/// Booth-upgraded dialog, bound to VmBoothUpStar.
	/// </summary>
	public class UiBoothUpStar : UIPanel
	{
		public const string Name = "UiBoothUpStar";

		[SerializeField] public Text TxtTips;
		[SerializeField] public Button BtnOk;

		private UiBoothUpStarData mPrivateData = null;
		private BindingSet<UiBoothUpStar, VmBoothUpStar> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or mistyped uiData becomes a new empty UiBoothUpStarData.
			mData = uiData as UiBoothUpStarData ?? new UiBoothUpStarData();
			bindingSet = this.CreateBindingSet<UiBoothUpStar, VmBoothUpStar>(VmCenter.GetVm<VmBoothUpStar>());
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			bindingSet.Bind(BtnOk).For(v => v.onClick).To(vm => vm.BtnOk.OnBtn);
			bindingSet.Bind(BtnOk).For(v => v.interactable).To(vm => vm.BtnOk.Interactable.Value);
			// Builds the set once the three bindings above are declared.
			bindingSet.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			// Moved to the last sibling on each open, so it renders above panels opened earlier
			// under the same parent.
			transform.SetAsLastSibling();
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
			BtnOk = null;
			// Going through the setter, null clears mUIData and mPrivateData together.
			mData = null;
		}

		public UiBoothUpStarData Data
		{
			get { return mData; }
		}

		UiBoothUpStarData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiBoothUpStarData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
