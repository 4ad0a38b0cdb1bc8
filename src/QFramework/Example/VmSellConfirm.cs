using UnityEngine;

namespace QFramework.Example
{
	/// <summary>
	/// Confirm dialog (UiSellTip) before selling a sell order or a special snack.
	/// </summary>
	public class VmSellConfirm : VmBase
	{
		public VmString TxtTitle = new VmString("出售");
		public VmString Icon = new VmString();
		public VmString TxtTips = new VmString();
		public VmBtn BtnOK = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		public VmSellConfirm()
		{
			BtnClose.DelOnBtn = () =>
			{
				BtnClose.SetEnable(true);
				UIKit.HidePanel<UiSellTip>();
			};
		}

		/// <summary>
		/// A sell order of an authenticated player; the order request hides this dialog itself.
		/// </summary>
		public void ShowUi(VmItemSell vm)
		{
			ItemSell item = vm.mItem as ItemSell;
			UIKit.OpenPanel<UiSellTip>(UILevel.PopUI);
			Icon.Value = "";
			TxtTips.Value = $"确定出售{item.title}？\n可获得{item.price}元";
			BtnOK.SetEnable(true);
			BtnOK.DelOnBtn = () =>
			{
				WebCenter.ReqSellOK(BtnOK, item.id, ModelUser.Instance.UserRealname);
			};
		}

		/// <summary>
		/// A special snack of the rare tab, reported on staple/seller_rare; one fewer is held after.
		/// </summary>
		public void ShowUi(VmItemRare vm)
		{
			ItemSnackSpecail item = vm.mItem as ItemSnackSpecail;
			UIKit.OpenPanel<UiSellTip>(UILevel.PopUI);
			Icon.Value = item.thumb;
			TxtTips.Value = $"确定出售{item.title}？\n可获得{item.price}元";
			BtnOK.SetEnable(true);
			BtnOK.DelOnBtn = () =>
			{
				UIKit.HidePanel<UiSellTip>();
				SellRare(vm, item);
			};
		}

		private async void SellRare(VmItemRare vm, ItemSnackSpecail item)
		{
			string jsonArgs = $"{{\"id\":{item.id}}}";
			InfoBase info = await WebUtil.Instance.RequestPost<InfoBase>(WebUtil.StapleSellerRare, jsonArgs);
			BtnOK.SetEnable(true);
			if (info.code == 1)
			{
				item.num--;
				vm.SetItem(item);
				UiCenter.Instance.ShowToast(info.msg);
			}
		}
	}
}
