/*
 * Builds the lucky wheel panel. OnInit binds the close and start buttons, the count text and the
 * prize list to the view model from VmCenter, and Build applies them. Spin turns Wheel through a
 * coroutine that yields WheelTurn.To for the slot angle and then calls back. ClearUIComponents
 * releases the serialized references and the data.
 */
using System;
using System.Collections;
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiLuckyWheelViewData : UIPanelData
	{
	}

	/// <summary>
	/// Lucky wheel panel bound to the shared VmLuckyWheelView; Spin turns the wheel to a prize.
	/// </summary>
	public class UiLuckyWheelView : UIPanel
	{
		public const string Name = "UiLuckyWheelView";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;
		[SerializeField] public Button BtnStart;
		[SerializeField] public Text TxtNum;
		[SerializeField] public Transform Wheel;
		[SerializeField] public CUiList mList;

		private UiLuckyWheelViewData mPrivateData;
		BindingSet<UiLuckyWheelView, VmLuckyWheelView> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// Falls back to a new empty data object when uiData is null or of another type.
			mData = uiData as UiLuckyWheelViewData ?? new UiLuckyWheelViewData();
			bindingSet = this.CreateBindingSet<UiLuckyWheelView, VmLuckyWheelView>(VmCenter.GetVm<VmLuckyWheelView>());
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnStart).For(v => v.interactable).To(vm => vm.BtnStart.Interactable.Value);
			bindingSet.Bind(BtnStart).For(v => v.onClick).To(vm => vm.BtnStart.OnBtn);
			bindingSet.Bind(TxtNum).For(v => v.text).To(vm => vm.TxtNum.Value);
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
			// Bindings are declared first and then built together here; one placed after Build
			// would not be applied.
			bindingSet.Build();
		}

		/// <summary>
		/// Turns the wheel three times and on to slot index of count, then calls done.
		/// </summary>
		public void Spin(int index, int count, Action done)
		{
			// Needs an active GameObject for StartCoroutine; a repeated call runs a second
			// coroutine on the same Wheel.
			StartCoroutine(SpinTo(index, count, done));
		}

		IEnumerator SpinTo(int index, int count, Action done)
		{
			// Angle is 360 / count × index: count 6 and index 4 give 60 × 4 = 240 degrees. A
			// non-positive count or a negative index turns to 0, which keeps the float division
			// from yielding infinity.
			yield return WheelTurn.To(Wheel, count > 0 && index >= 0 ? 360f / count * index : 0f);
			// Invoked directly after the turn completes, so a null done throws here.
			done();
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
			BtnClose = null;
			BtnStart = null;
			TxtNum = null;
			Wheel = null;
			mList = null;
			// The setter also clears mUIData.
			mData = null;
		}

		public UiLuckyWheelViewData Data
		{
			get { return mData; }
		}

		UiLuckyWheelViewData mData
		{
			// Recreates empty data on the next read, keeping Data non-null.
			get { return mPrivateData ?? (mPrivateData = new UiLuckyWheelViewData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
