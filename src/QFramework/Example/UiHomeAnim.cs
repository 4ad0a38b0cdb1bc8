using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace QFramework.Example
{
	public class UiHomeAnimData : UIPanelData
	{
	}

	/// <summary>
	/// Layer over the main screen where rewards fly to their counters. Each Move adds the amount to
	/// the player's coins, prosperity or diamonds and pops that counter's icon; slot is the spot the
	/// reward comes from (0 for one that follows another).
	/// </summary>
	public class UiHomeAnim : UIPanel
	{
		public const string Name = "UiHomeAnim";

		[SerializeField] public Image IconCoin;
		[SerializeField] public Image IconProsperity;
		[SerializeField] public Image IconDiamond;

		private UiHomeAnimData mPrivateData = null;

		protected override void ProcessMsg(int eventId, QMsg msg)
		{
		}

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiHomeAnimData ?? new UiHomeAnimData();
		}

		public void MoveCoin(double num, int slot)
		{
			DataMng.Instance.AddCoin((long)num);
			Pop(IconCoin.transform, slot);
		}

		public void MoveProsperity(double num, int slot)
		{
			DataMng.Instance.AddProsperity((long)num);
			Pop(IconProsperity.transform, slot);
		}

		public void MoveDiamond(double num, int slot, int count = 1)
		{
			DataMng.Instance.FJewel += (long)num;
			Pop(IconDiamond.transform, slot);
		}

		/// <summary>
		/// A reward that follows another (slot 0) pops after it.
		/// </summary>
		private void Pop(Transform icon, int slot)
		{
			icon.localScale = Vector3.one;
			icon.DOScale(1.3f, 0.3f).SetDelay(slot == 0 ? 0.3f : 0f).OnComplete(() => icon.DOScale(1f, 0.3f));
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
			IconCoin = null;
			IconProsperity = null;
			IconDiamond = null;
			mData = null;
		}

		public UiHomeAnimData Data
		{
			get { return mData; }
		}

		UiHomeAnimData mData
		{
			get { return mPrivateData ?? (mPrivateData = new UiHomeAnimData()); }
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
