/*
 * Holds the click handlers for the close-and-watch panel. Close sends EventEndTuHao, re-enables
 * itself and pops the black background. Watch shows a rewarded ad and passes the returned id to
 * UiCenter.GetFuHao.
 */
using Loxodon.Framework.Contexts;
using Loxodon.Framework.Views;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmMillionaire : VmBase
	{
		public VmBtn BtnClose = new VmBtn();    
		public VmBtn BtnWatch = new VmBtn();  
		
		public VmMillionaire( )
		{
			BtnClose.DelOnBtn = () =>
			{
				TypeEventSystem.Send<EventEndTuHao>();

				BtnClose.SetEnable(true);
				BlackBg.Pop();
			};
			BtnWatch.DelOnBtn = () =>
			{
				Singleton<AdsMgr>.Instance.ShowAdsForReward(4, (id) =>
				{
					UiCenter.GetFuHao(id, BtnWatch);
				}, BtnWatch);
			};
		}   
	}
}
