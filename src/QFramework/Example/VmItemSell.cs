using System.Collections.Generic;

namespace QFramework.Example
{
	/// <summary>
	/// View model for one sell order: a set of snacks bought back for cash. It can be sold once
	/// every snack of the set is held; the first sale asks for the real name.
	/// </summary>
	public class VmItemSell : VmBase
	{
		public VmString TxtTitle = new VmString();
		public VmString TxtPrice = new VmString();
		public VmString TxtFoods = new VmString();
		public VmString TxtBtn = new VmString();
		public VmBtn BtnSell = new VmBtn();

		public VmItemSell()
		{
			BtnSell.DelOnBtn = () =>
			{
				BtnSell.SetEnable(true);
				ItemSell item = mItem as ItemSell;
				if (item.is_buy == 1)
				{
					UiCenter.Instance.ShowToast("已出售");
					return;
				}
				if (!IsEnough(item))
				{
					UiCenter.Instance.ShowToast("小吃数量不足");
					return;
				}
				if (DataMng.mSell.data.authentication == 1)
				{
					VmCenter.GetVm<VmSellConfirm>().ShowUi(this);
				}
				else
				{
					BlackBg.Push<UiSellAuthen>(UILevel.PopUI);
					VmSellAuthen vm = VmCenter.GetVm<VmSellAuthen>();
					vm.OrderId.Value = item.id;
					vm.UpdateNameVm();
				}
			};
		}

		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			ItemSell item = val as ItemSell;
			TxtTitle.Value = item.title ?? "";
			TxtPrice.Value = $"{item.price}元";
			List<string> foods = new List<string>();
			foreach (var food in item.foods_list)
			{
				foods.Add($"{food.food_name} {food.have_num}/{food.num}");
			}
			TxtFoods.Value = string.Join("\n", foods);
			TxtBtn.Value = item.is_buy == 1 ? "已出售" : "出售";
		}

		/// <summary>
		/// True when every snack of the set is held in the number the order asks.
		/// </summary>
		public static bool IsEnough(ItemSell item)
		{
			foreach (var food in item.foods_list)
			{
				if (food.have_num < food.num)
					return false;
			}
			return true;
		}
	}
}
