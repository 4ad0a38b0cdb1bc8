using UnityEngine;
using QFramework;

namespace QFramework.Example
{
	/// <summary>
	/// View model for the extern shop: the diamond shop list and the staple market, whose kind and
	/// level tabs pick the list of listed staples.
	/// </summary>
	public class VmShopExternView : VmBase
	{
		public VmBtn BtnClose = new VmBtn();
		public VmList mList = new VmList();
		public VmList mKindList = new VmList();
		public VmList mLvList = new VmList();
		public VmList mStapleList = new VmList();
		public VmBool ShowNoData = new VmBool(false);
		public VmTog TogShop = new VmTog(1);
		public VmTog TogStaple = new VmTog(2);
		public VmBool IsShop = new VmBool(true);
		public VmBool IsStaple = new VmBool(false);

		public VmShopExternView()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				UIKit.HidePanel<UiShopExternView>();
			};

			TogShop.DelOnTog = (isOn) =>
			{
				if (isOn)
				{
					IsShop.Value = true;
					IsStaple.Value = false;
				}
			};

			// The market tab fetches the kinds and levels on its first opening only.
			TogStaple.DelOnTog = (isOn) =>
			{
				if (isOn)
				{
					IsShop.Value = false;
					IsStaple.Value = true;
					UiCenter.Instance.ShowStapleView();
				}
			};
		}

		public void UpdateVm(Shop shop)
		{
			mList.SetListItem<ModeItemShop, VmItemShop>(shop.data);
		}

		public void UpdateKindLvListVm(InfoStapleKlList info)
		{
			mKindList.SetListItem<ItemStapleKind, VmItemStapleKind>(info.data.type_list);
			mLvList.SetListItem<ItemStapleLevel, VmItemStapleLevel>(info.data.level_list);
		}

		/// <summary>
		/// Selects the first level and the first kind, which fetches that list.
		/// </summary>
		public void InitLvTog()
		{
			if (mLvList.Value.Count == 0 || mKindList.Value.Count == 0)
				return;
			DataMng.StapleStrLevel = DataMng.mShopStapleKlList.data.level_list[0].level;
			VmItemStapleKind kind = mKindList.Value[0] as VmItemStapleKind;
			kind.TogKind.IsOn.Value = true;
			kind.TogKind.DelOnTog.Invoke(true);
		}

		public void UpdateStapleListVm(InfoShopStapleList info)
		{
			mStapleList.SetListItem<ItemShopStaple, VmItemShopStaple>(info.data.list);
		}
	}
}
