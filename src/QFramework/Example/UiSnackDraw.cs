/*
 * Runs the draw wheel: OnInit binds texts, the prize list, the mask, and the close, compound and
 * switch buttons to the shared VmSnackDraw, and Update polls DataMng every frame for a new draw
 * result. A changed result with code 1 starts the Spin coroutine, which finds the prize row, turns
 * the wheel to that row's angle, lights the row for half a second and then passes the food to the
 * view model. mResult holds the last result seen, so each reply is handled once.
 */
using System.Collections;
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiSnackDrawData : UIPanelData
	{
	}

	/// <summary>
	/// Draw wheel for snacks and staples, bound to the shared VmSnackDraw. When a draw reply
	/// arrives (DataMng.MySnackDrawResult changes) the wheel spins to the prize, lights it, and
	/// hands the result to VmSnackDraw.SetResultID.
	/// </summary>
	public class UiSnackDraw : UIPanel
	{
		public const string Name = "UiSnackDraw";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Text TxtTips;
		[SerializeField] public Button BtnClose;
		[SerializeField] public Button BtnCompound;
		[SerializeField] public Button BtnSwitch;
		[SerializeField] public Text BtnTxt;
		[SerializeField] public Transform Wheel;
		[SerializeField] public CUiList mList;
		[SerializeField] public GameObject Mask;
		[SerializeField] public GameObject GoSelOne;

		private UiSnackDrawData mPrivateData;
		/// <summary>
		/// The last draw result seen, compared by reference to spot a new reply.
		/// </summary>
		private SnackDrawResult mResult;
		BindingSet<UiSnackDraw, VmSnackDraw> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiSnackDrawData ?? new UiSnackDrawData();
			bindingSet = this.CreateBindingSet<UiSnackDraw, VmSnackDraw>(VmCenter.GetVm<VmSnackDraw>());
			bindingSet.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			bindingSet.Bind(TxtTips).For(v => v.text).To(vm => vm.TxtTips.Value);
			bindingSet.Bind(BtnTxt).For(v => v.text).To(vm => vm.BtnTxt.Value);
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Bind(Mask).For(v => v.activeSelf).To(vm => vm.ShowMask.Value);
			bindingSet.Bind(GoSelOne).For(v => v.activeSelf).To(vm => vm.ShowSelOne.Value);
			bindingSet.Bind(BtnClose.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnClose.Value);
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnCompound.gameObject).For(v => v.activeSelf).To(vm => vm.BtnCompound.active.Value);
			bindingSet.Bind(BtnCompound).For(v => v.interactable).To(vm => vm.BtnCompound.Interactable.Value);
			bindingSet.Bind(BtnCompound).For(v => v.onClick).To(vm => vm.BtnCompound.OnBtn);
			bindingSet.Bind(BtnSwitch.gameObject).For(v => v.activeSelf).To(vm => vm.BtnSwitch.active.Value);
			bindingSet.Bind(BtnSwitch).For(v => v.interactable).To(vm => vm.BtnSwitch.Interactable.Value);
			bindingSet.Bind(BtnSwitch).For(v => v.onClick).To(vm => vm.BtnSwitch.OnBtn);
			bindingSet.Build();
		}

		/// <summary>
		/// A result that was already there when the wheel opens is not spun again.
		/// </summary>
		protected override void OnOpen(IUIData uiData = null)
		{
			mResult = DataMng.Instance.MySnackDrawResult;
		}

		void Update()
		{
			SnackDrawResult result = DataMng.Instance.MySnackDrawResult;
			// This is a reference compare, so a new result object counts as new even if its
			// contents match the previous one.
			if (result == mResult)
				return;
			mResult = result;
			// A null result or any code other than 1 is recorded but not spun.
			if (result != null && result.code == 1)
				StartCoroutine(Spin(result.data));
		}

		IEnumerator Spin(FoodData foodData)
		{
			VmSnackDraw vm = VmCenter.GetVm<VmSnackDraw>();
			// The title text compared against a fixed string decides the mode: snack draws match
			// rows by goods_id, and other draws match by staple_id.
			bool isSnack = vm.TxtTitle.Value == "抽取小吃";
			VmItemSnackDraw prize = null;
			// The search stops at the first matching row.
			foreach (var row in vm.mList.Value)
			{
				var item = row.mItem as ItemSnackDraw;
				if (isSnack ? item.goods_id == foodData.food_info.goods_id : item.staple_id == foodData.food_info.staple_id)
				{
					prize = row as VmItemSnackDraw;
					break;
				}
			}

			// With no matching row the wheel turns to 0 degrees and nothing is lit, but the result
			// is still passed on below.
			yield return WheelTurn.To(Wheel, prize != null ? prize.Degree.Value : 0f);

			if (prize != null)
				prize.IsShow.Value = true;
			// The prize stays lit for 0.5 seconds of scaled time before it is switched off.
			yield return new WaitForSeconds(0.5f);
			if (prize != null)
				prize.IsShow.Value = false;
			// SetResultID runs only after the wheel has stopped and the highlight has ended, so
			// its effects follow the animation.
			vm.SetResultID(foodData);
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
			TxtTips = null;
			BtnClose = null;
			BtnCompound = null;
			BtnSwitch = null;
			BtnTxt = null;
			Wheel = null;
			mList = null;
			Mask = null;
			GoSelOne = null;
			mData = null;
		}

		public UiSnackDrawData Data
		{
			get { return mData; }
		}

		UiSnackDrawData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiSnackDrawData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
