/*
 * Pushes the leaflet dialog and fills its count from the home data. A finished ad (reward slot 7)
 * sends the add request, then adds add_leaflet to the stock held in DataMng itself, so UpdateNum
 * shows the new count here and on the main screen.
 */
namespace QFramework.Example
{
	/// <summary>
	/// Leaflets (publicity): how many are left, and an ad that adds more (leaflet/add_leaflet).
	/// </summary>
	public class VmPublicityView : VmBase
	{
		public VmString TxtNum = new VmString();
		public VmBtn BtnWatch = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		public VmPublicityView()
		{
			BtnClose.DelOnBtn = () =>
			{
				BlackBg.Pop();
				BtnClose.SetEnable(true);
			};
			BtnWatch.DelOnBtn = () =>
			{
				AdsMgr.Ins.ShowAdsForReward(7, (id) =>
				{
					WebCenter.ReqLeafletAdd(BtnWatch, id);
					DataLeafletIndex leaflet = DataMng.Instance.HomeIndex.data.leaflet;
					leaflet.leaflet_stock += DataMng.mGlobalParams.data.add_leaflet;
					UpdateNum();
				}, BtnWatch);
			};
		}

		public void ShowPublicityView(VmBtn btn)
		{
			BlackBg.Push<UiPublicityView>(UILevel.PopUI, null, UILevel.PopUI);
			UpdateNum();
			BtnWatch.SetEnable(true);
			// The button that opened the dialog is turned back on once the dialog is up.
			btn.SetEnable(true);
		}

		private void UpdateNum()
		{
			int num = DataMng.Instance.HomeIndex.data.leaflet.leaflet_stock;
			TxtNum.Value = "剩余传单：" + num;
			VmCenter.GetVm<VmNewGameMain>().TxtPublicityNum.Value = num.ToString();
		}
	}
}
