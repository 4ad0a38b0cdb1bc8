/*
 * Builds the diamond wheel panel. OnInit wraps the panel data and binds the three buttons, the
 * point text and two lists to a view model fetched from VmCenter, and Build then applies those
 * bindings. Spin is the only path that moves the wheel: it starts a coroutine that waits on
 * WheelTurn.To for a computed angle and then runs the caller's callback. ClearUIComponents drops
 * every serialized reference and the data, after which Data lazily yields a fresh empty instance.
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
	/// <summary>
	/// Has no members of its own; it gives OnInit and Data a type specific to this panel.
	/// </summary>
	public class UiLuckyWheelJewelData : UIPanelData
	{
	}

	/// <summary>
	/// Diamond wheel panel bound to the shared VmLuckyWheelJewel: the wheel, the points and the invite
	/// steps; Spin turns the wheel to a prize.
	/// </summary>
	public class UiLuckyWheelJewel : UIPanel
	{
		public const string Name = "UiLuckyWheelJewel";

		[SerializeField] public TextMeshProUGUI TxtTitle;
		[SerializeField] public Button BtnClose;
		[SerializeField] public Button BtnStart;
		[SerializeField] public Button BtnInfo;
		[SerializeField] public Text TxtPoint;
		[SerializeField] public Transform Wheel;
		[SerializeField] public CUiList mList;
		[SerializeField] public CUiList mInviteList;

		private UiLuckyWheelJewelData mPrivateData;
		BindingSet<UiLuckyWheelJewel, VmLuckyWheelJewel> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null uiData and one of another data type both fall back to a new empty instance.
			mData = uiData as UiLuckyWheelJewelData ?? new UiLuckyWheelJewelData();
			bindingSet = this.CreateBindingSet<UiLuckyWheelJewel, VmLuckyWheelJewel>(VmCenter.GetVm<VmLuckyWheelJewel>());
			bindingSet.Bind(BtnClose).For(v => v.interactable).To(vm => vm.BtnClose.Interactable.Value);
			bindingSet.Bind(BtnClose).For(v => v.onClick).To(vm => vm.BtnClose.OnBtn);
			bindingSet.Bind(BtnStart).For(v => v.interactable).To(vm => vm.BtnStart.Interactable.Value);
			bindingSet.Bind(BtnStart).For(v => v.onClick).To(vm => vm.BtnStart.OnBtn);
			bindingSet.Bind(BtnInfo).For(v => v.interactable).To(vm => vm.BtnInfo.Interactable.Value);
			bindingSet.Bind(BtnInfo).For(v => v.onClick).To(vm => vm.BtnInfo.OnBtn);
			bindingSet.Bind(TxtPoint).For(v => v.text).To(vm => vm.TxtPoint.Value);
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Bind(mInviteList).For(v => v.ListVm).To(vm => vm.mInviteList.Value);
			// Build applies every Bind declared above it, so a Bind added below this line would
			// need another Build to take effect.
			bindingSet.Build();
		}

		/// <summary>
		/// Turns the wheel three times and on to slot index of count, then calls done.
		/// </summary>
		public void Spin(int index, int count, Action done)
		{
			// Unity starts coroutines only on an active GameObject, and each call starts a
			// separate coroutine on the same Wheel.
			StartCoroutine(SpinTo(index, count, done));
		}

		IEnumerator SpinTo(int index, int count, Action done)
		{
			// Each slot is 360/count degrees, so count 8 and index 3 give 45 × 3 = 135 degrees. A
			// count of zero or less, or a negative index, gives 0 instead of the infinite angle
			// that 360f / 0 would produce.
			yield return WheelTurn.To(Wheel, count > 0 && index >= 0 ? 360f / count * index : 0f);
			// Runs only once the WheelTurn.To enumerator has finished; done is invoked directly,
			// so it must not be null.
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
			BtnInfo = null;
			TxtPoint = null;
			Wheel = null;
			mList = null;
			mInviteList = null;
			// Assigning through the mData setter also sets the base mUIData to null.
			mData = null;
		}

		public UiLuckyWheelJewelData Data
		{
			get { return mData; }
		}

		UiLuckyWheelJewelData mData
		{
			// The first read after a clear creates new data, so Data is never null; that instance
			// is stored only in mPrivateData, not in mUIData.
			get { return mPrivateData ?? (mPrivateData = new UiLuckyWheelJewelData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
