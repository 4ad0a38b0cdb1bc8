/*
 * Read-only panel of five text labels filled from VmChannelDetail: today's, yesterday's and total
 * money, a channel number and a description. Nothing here writes back to the view model, and no
 * button is bound. The open, show, hide and close hooks do nothing.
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
	public class UiChannelDetailData : UIPanelData
	{
	}

	/// <summary>
	/// Earnings of an opened channel (tribute/channel_info), pushed by UiCenter.ShowChannelDetail.
	/// </summary>
	public class UiChannelDetail : UIPanel
	{
		public const string Name = "UiChannelDetail";

		[SerializeField] public Text TxtTodayMoney;
		[SerializeField] public Text TxtYesterdayMoney;
		[SerializeField] public Text TxtAllMoney;
		[SerializeField] public Text TxtChannelNum;
		[SerializeField] public Text TxtDesc;

		private UiChannelDetailData mPrivateData = null;
		private BindingSet<UiChannelDetail, VmChannelDetail> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or mistyped uiData gives a new empty UiChannelDetailData.
			mData = uiData as UiChannelDetailData ?? new UiChannelDetailData();
			bindingSet = this.CreateBindingSet<UiChannelDetail, VmChannelDetail>(VmCenter.GetVm<VmChannelDetail>());
			bindingSet.Bind(TxtTodayMoney).For(v => v.text).To(vm => vm.TxtTodayMoney.Value);
			bindingSet.Bind(TxtYesterdayMoney).For(v => v.text).To(vm => vm.TxtYesterdayMoney.Value);
			bindingSet.Bind(TxtAllMoney).For(v => v.text).To(vm => vm.TxtAllMoney.Value);
			bindingSet.Bind(TxtChannelNum).For(v => v.text).To(vm => vm.TxtChannelNum.Value);
			bindingSet.Bind(TxtDesc).For(v => v.text).To(vm => vm.TxtDesc.Value);
			// The five text bindings take effect once Build runs.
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
			// Only the data is reset here; the text references are left as they are.
			mData = null;
		}

		public UiChannelDetailData Data
		{
			get { return mData; }
		}

		UiChannelDetailData mData
		{
			get
			{
				// Creates an empty UiChannelDetailData on the first read after a reset, so Data is
				// never null.
				return mPrivateData ?? (mPrivateData = new UiChannelDetailData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
