/*
 * A view model for the rare-food list. UpdateVm fills the list from info.data, and the close
 * button pops the black background.
 */
using UnityEngine;
using QFramework;
using UniRx;
using TMPro;
namespace QFramework.Example
{
	public class VmCookList : VmBase
	{
		public VmList mList = new VmList();
		public VmBtn BtnClose = new VmBtn();
		public VmCookList()
		{
		
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
			};
		}
		public void UpdateVm(InfoRareFood info)
		{
			// Each ItemRareFood in info.data is paired with a VmItemRareFood view model.
			mList.SetListItem<ItemRareFood, VmItemRareFood>(info.data);
		}
	}
}
