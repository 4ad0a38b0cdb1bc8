using UnityEngine;

namespace QFramework.Example
{
	/// <summary>
	/// The bottom bar: home, shop, diamonds, friends and me. Each tab but home opens its page
	/// through UiCenter; choosing a tab hides the page of the one before. ShowBtnMask covers the
	/// bar during the tutorial.
	/// </summary>
	public class VmBottomToggles : VmBase
	{
		public VmTog TogHome = new VmTog(true);
		public VmTog TogShop = new VmTog();
		public VmTog TogDiamond = new VmTog();
		public VmTog TogFriend = new VmTog();
		public VmTog TogMy = new VmTog();
		public VmBool ShowBtnMask = new VmBool(false);

		public VmBottomToggles()
		{
			TogHome.DelOnTog = (isOn) =>
			{
				if (!isOn) return;
				SelectTog(TogHome);
			};
			TogShop.DelOnTog = (isOn) =>
			{
				if (!isOn) return;
				SelectTog(TogShop);
				UiCenter.Instance.ShowShop();
			};
			TogDiamond.DelOnTog = (isOn) =>
			{
				if (!isOn) return;
				SelectTog(TogDiamond);
				UiCenter.Instance.ShowGetDiamond();
			};
			TogFriend.DelOnTog = (isOn) =>
			{
				if (!isOn) return;
				SelectTog(TogFriend);
				UiCenter.Instance.ShowFriendShip();
			};
			TogMy.DelOnTog = (isOn) =>
			{
				if (!isOn) return;
				SelectTog(TogMy);
				UiCenter.Instance.ShowMyView();
			};
		}

		/// <summary>
		/// Turns the other tabs off and hides every tab page; the chosen tab then opens its own.
		/// </summary>
		private void SelectTog(VmTog tog)
		{
			foreach (var other in new[] { TogHome, TogShop, TogDiamond, TogFriend, TogMy })
			{
				if (other != tog) other.IsOn.Value = false;
			}

			UIKit.HidePanel<UiDemoShopView>();
			UIKit.HidePanel<UiDiamondsGet>();
			UIKit.HidePanel<UiFriendship>();
			UIKit.HidePanel<UiFriendship2>();
			UIKit.HidePanel<UiMyView>();
		}

		public void ShowUiBottom()
		{
			UIKit.OpenPanel<UiBottomToggles>(UILevel.AnimationOnPage);
			TogHome.IsOn.Value = true;
			SelectTog(TogHome);
		}
	}
}
