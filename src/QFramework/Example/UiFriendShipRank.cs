/*
 * Ranking popup bound to the shared VmFriendShipRank. Its close button, title and details header
 * take their values from that view model, which also switches between the two ranking modes.
 * Opening the panel shows the ad banner and hiding it removes the banner. Closing calls
 * InitPageValue on the view model.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Newtonsoft.Json;
using QFramework.Example;
using TMPro;

namespace QFramework.Example
{
	public class UiFriendShipRank : UIPanel
	{
		/// <summary>
		/// Not marked SerializeField like the other fields, but Unity still serializes it because
		/// it is public.
		/// </summary>
		public Button BtnClose; 
		public const string Name = "UiFriendShipRank";

		[SerializeField]
		public TextMeshProUGUI TxtTitle;
		[SerializeField]
		public Text Txt02;
		[SerializeField]
		public UiItemFriendShipRank ItemPrefab1;

		private UiFriendShipRankData mPrivateData = null;

		private BindingSet<UiFriendShipRank, VmFriendShipRank> bindingSet;

		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiFriendShipRankData ?? new UiFriendShipRankData();

			bindingSet = this.CreateBindingSet<UiFriendShipRank, VmFriendShipRank>(VmCenter.GetVm<VmFriendShipRank>());
			bindingSet.Bind(BtnClose).For( v=> v.onClick ).To( vm => vm.BtnClose.OnBtn );
			bindingSet.Bind(TxtTitle).For(v => v.text).To(vm => vm.TxtTitle.Value);
			bindingSet.Bind(Txt02).For(v => v.text).To(vm => vm.TxtDetails.Value);


			bindingSet.Build();
		}

		protected override void OnOpen(IUIData uiData = null)
		{
			AdsMgr.Instance.ShowBanner();
		}

		protected override void OnShow()
		{
		}
		
		protected override void OnHide()
		{
			AdsMgr.Instance.HideBanner();
		}
		
		protected override void OnClose()
		{
			// Runs on close rather than on hide, so a panel that is only hidden keeps its view
			// model's page values.
			VmCenter.GetVm<VmFriendShipRank>().InitPageValue();
		}

		protected override void ClearUIComponents()
		{
			TxtTitle = null;
			Txt02 = null;
			ItemPrefab1 = null;
			mData = null;
		}

		public UiFriendShipRankData Data
		{
			get
			{
				return mData;
			}
		}

		private UiFriendShipRankData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiFriendShipRankData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
