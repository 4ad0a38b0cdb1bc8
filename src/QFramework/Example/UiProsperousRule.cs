/*
 * Declares an empty data type and the prosperity-rule panel. It binds only BtnClose's interactable
 * flag and click command to the VmProsperousRule from VmCenter; the title and content texts get no
 * binding in this class.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// Field-less data type, the panel's IUIData.
	/// </summary>
	public class UiProsperousRuleData : UIPanelData
	{
	}

	/// <summary>
	/// Prosperity rule panel; UiCenter.ReqProsperousRule and VmProsperousRule write TxtContent.
	/// </summary>
	public class UiProsperousRule : UIPanel
	{
		public const string Name = "UiProsperousRule";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Text TxtContent;
		[SerializeField] public Button BtnClose;

		private UiProsperousRuleData mPrivateData;
		BindingSet<UiProsperousRule, VmProsperousRule> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// Null or wrongly typed uiData becomes a new empty data object.
			mData = uiData as UiProsperousRuleData ?? new UiProsperousRuleData();
			bindingSet = this.CreateBindingSet<UiProsperousRule, VmProsperousRule>(VmCenter.GetVm<VmProsperousRule>());
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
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
			TxtContent = null;
			BtnClose = null;
			// Nulling mData resets both the cache and the base mUIData; the next read creates new
			// data.
			mData = null;
		}

		public UiProsperousRuleData Data
		{
			get { return mData; }
		}

		UiProsperousRuleData mData
		{
			// Lazily creates empty data, so Data never returns null.
			get { return mPrivateData ?? (mPrivateData = new UiProsperousRuleData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
