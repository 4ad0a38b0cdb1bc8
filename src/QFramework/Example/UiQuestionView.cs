/*
 * Declares an empty data type and the question panel, bound to the VmQuestionView from VmCenter
 * for the close command, both texts and the option list. The list is bound to this panel's Options
 * property, not to the CUiList. That lets the setter wire each row's click to
 * VmQuestionView.Answer with the row's index.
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
	public class UiQuestionViewData : UIPanelData
	{
	}

	/// <summary>
	/// The scholar (学者) question (role/scholar): the options are UiItemQuestionInfo rows, tapped to answer; a right answer wins the scholar reward.
	/// </summary>
	public class UiQuestionView : UIPanel
	{
		public const string Name = "UiQuestionView";

		[SerializeField] public Button BtnClose;
		[SerializeField] public Text TxtQuestion;
		[SerializeField] public Text TxtAward;
		[SerializeField] public CUiList mList;

		private UiQuestionViewData mPrivateData = null;
		private BindingSet<UiQuestionView, VmQuestionView> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiQuestionViewData ?? new UiQuestionViewData();
			bindingSet = this.CreateBindingSet<UiQuestionView, VmQuestionView>(VmCenter.GetVm<VmQuestionView>());
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(TxtQuestion).For(v => v.text).To(vm => vm.TxtQuestion.Value);
			bindingSet.Bind(TxtAward).For(v => v.text).To(vm => vm.TxtAward.Value);
			bindingSet.Bind(this).For(v => v.Options).To(vm => vm.mList.Value);
			bindingSet.Build();
		}

		/// <summary>
		/// The option rows; each row is tapped as a whole to answer with its option.
		/// </summary>
		public System.Collections.Generic.IEnumerable<VmBase> Options
		{
			get { return mList.ListVm; }
			set
			{
				// Assigns the list first, because the loop below reads mList.mListItem and relies
				// on this assignment having produced the rows.
				mList.ListVm = value;
				for (int i = 0; i < mList.mListItem.Count; i++)
				{
					GameObject row = mList.mListItem[i];
					// Uses the row's own Button if it has one, otherwise adds one, so each row is
					// clickable.
					Button button = row.GetComponent<Button>() ?? row.AddComponent<Button>();
					// A fresh copy per pass: a lambda capturing i itself would see its final
					// value, so with 3 rows every tap would call Answer(3).
					int index = i;
					// Removes earlier runtime listeners, so assigning Options again does not make
					// one tap answer twice.
					button.onClick.RemoveAllListeners();
					// Looks the view model up at tap time rather than holding a reference to it.
					button.onClick.AddListener(() => VmCenter.GetVm<VmQuestionView>().Answer(index));
				}
			}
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
			mData = null;
		}

		public UiQuestionViewData Data
		{
			get { return mData; }
		}

		UiQuestionViewData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiQuestionViewData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
