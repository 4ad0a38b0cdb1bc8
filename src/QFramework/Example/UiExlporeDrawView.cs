using UnityEngine;
using UnityEngine.UI;
using QFramework;
using CL;
using DG.Tweening;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiExlporeDrawViewData : UIPanelData
	{
	}

	/// <summary>
	/// The explore card draw. Its animations hand the draw on: a reward flying to its total sets
	/// PdRiskSelOne.StepCur to 4, the bomb to 5; the cards moving out set PdRiskSelAfter.StepCur
	/// to 5 (next level).
	/// </summary>
	public class UiExlporeDrawView : UIPanel
	{
		public const string Name = "UiExlporeDrawView";

		[SerializeField] public Button BtnBack;
		[SerializeField] public Button BtnGetReward;
		[SerializeField] public Text TxtLevel;
		[SerializeField] public CUiList mList;
		/// <summary>
		/// The four cards' group, moved out and in between levels.
		/// </summary>
		[SerializeField] public Transform TranCards;
		[SerializeField] public Text TxtCoinNum;
		[SerializeField] public Text TxtDiamondNum;
		[SerializeField] public Text TxtProsperityNum;
		[SerializeField] public Image ImgFlyCoin;
		[SerializeField] public Image ImgFlyDiamond;
		[SerializeField] public Image ImgFlyProsperity;
		[SerializeField] public GameObject GoBomb;

		private const float TimeMove = 0.5f;
		private const float MoveOutY = 2000f;

		private UiExlporeDrawViewData mPrivateData = null;
		private BindingSet<UiExlporeDrawView, VmExlporeDrawView> bindingSet;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiExlporeDrawViewData ?? new UiExlporeDrawViewData();
			bindingSet = this.CreateBindingSet<UiExlporeDrawView, VmExlporeDrawView>(VmCenter.GetVm<VmExlporeDrawView>());
			bindingSet.Bind(BtnBack).For(v => v.onClick).To(vm => vm.BtnBack.OnBtn);
			bindingSet.Bind(BtnBack.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnBack.Value);
			bindingSet.Bind(BtnGetReward).For(v => v.onClick).To(vm => vm.BtnGetReward.OnBtn);
			bindingSet.Bind(BtnGetReward).For(v => v.interactable).To(vm => vm.BtnGetReward.Interactable.Value);
			bindingSet.Bind(TxtLevel).For(v => v.text).To(vm => vm.TxtLevel.Value);
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Bind(TxtCoinNum).For(v => v.text).To(vm => vm.TxtCoinNum.Value);
			bindingSet.Bind(TxtDiamondNum).For(v => v.text).To(vm => vm.TxtDiamondNum.Value);
			bindingSet.Bind(TxtProsperityNum).For(v => v.text).To(vm => vm.TxtProsperityNum.Value);
			bindingSet.Build();
			ImgFlyCoin.gameObject.SetActive(false);
			ImgFlyDiamond.gameObject.SetActive(false);
			ImgFlyProsperity.gameObject.SetActive(false);
			GoBomb.SetActive(false);
		}

		/// <param name="slot">the card, counted from 1</param>
		public void MoveCoin(int slot)
		{
			Fly(ImgFlyCoin, TxtCoinNum.transform, slot);
		}

		public void MoveDiamond(int slot)
		{
			Fly(ImgFlyDiamond, TxtDiamondNum.transform, slot);
		}

		public void MoveProsperity(int slot)
		{
			Fly(ImgFlyProsperity, TxtProsperityNum.transform, slot);
		}

		/// <summary>
		/// The card's reward flies to its total; the total is shown and the draw goes on.
		/// </summary>
		private void Fly(Image icon, Transform target, int slot)
		{
			icon.transform.DOKill();
			icon.transform.position = DataMng.Instance.mListItemCard[slot - 1].Vec3Pos;
			icon.gameObject.SetActive(true);
			icon.transform.DOLocalMoveY(target.localPosition.y, TimeMove).OnComplete(() =>
			{
				icon.gameObject.SetActive(false);
				VmCenter.GetVm<VmExlporeDrawView>().UpdateNum();
				PdRiskSelOne.StepCur = 4;
			});
		}

		/// <summary>
		/// The bomb bursts over the card, then the bomb dialog opens.
		/// </summary>
		public void MoveBomb(VmItemExporeCard vm)
		{
			GoBomb.transform.DOKill();
			GoBomb.transform.position = vm.mVec3Pos.Value;
			GoBomb.transform.localScale = Vector3.one;
			GoBomb.SetActive(true);
			GoBomb.transform.DOScale(1.5f, TimeMove).OnComplete(() =>
			{
				GoBomb.SetActive(false);
				PdRiskSelOne.StepCur = 5;
			});
		}

		/// <summary>
		/// The cards leave upwards; then the next level is dealt.
		/// </summary>
		public void MoveOut()
		{
			TranCards.DOKill();
			TranCards.DOLocalMoveY(MoveOutY, TimeMove).SetRelative().OnComplete(() =>
			{
				PdRiskSelAfter.StepCur = 5;
			});
		}

		/// <summary>
		/// The new level's cards come back down.
		/// </summary>
		public void ShowIn()
		{
			TranCards.DOKill();
			TranCards.DOLocalMoveY(-MoveOutY, TimeMove).SetRelative();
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

		public UiExlporeDrawViewData Data
		{
			get { return mData; }
		}

		UiExlporeDrawViewData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiExlporeDrawViewData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
