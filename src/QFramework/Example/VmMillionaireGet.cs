/*
 * Drives the reward-collect popup. ShowMillionaireGet opens the panel, fills the icon and amount
 * text, and remembers the amount. That amount is credited and animated when the user presses
 * collect.
 */
using Loxodon.Framework.Contexts;
using Loxodon.Framework.Views;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmMillionaireGet : VmBase
	{
		public VmString Icon = new VmString();
		public VmString TxtGetNum = new VmString();
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnGet = new VmBtn();
		
		public float mNumber = 0;
		public string getType = "";
		
		public VmMillionaireGet( )
		{
			BtnClose.DelOnBtn = () =>
			{
				TypeEventSystem.Send<EventEndTuHao>();

				BtnClose.SetEnable(true);
				UIKit.HidePanel<UiMillionaireGet>();
			};
			BtnGet.DelOnBtn = () =>
			{
				TypeEventSystem.Send<EventEndTuHao>();

				BtnGet.SetEnable(true);
				UIKit.HidePanel<UiMillionaireGet>();
				
				ShowAnim();
			};
		}

		public void ShowMillionaireGet(float num, string type)
		{
			BlackBg.Pop();
			UIKit.OpenPanel<UiMillionaireGet>(UILevel.PopUI);
			mNumber = num;
			getType = "钻石";
			Icon.Value = "zuanshi_da";

			// With num 50 the text is the label followed by +50; float formatting means 2.5 shows
			// as +2.5.
			TxtGetNum.Value = $"{getType}+{num}";
			
			CL.MonoSingleton<CL.AudioManager>.Instance.PlaySound(CL.AudioManager.AudioType.GetReward);
		}

		public void ShowAnim()
		{
			var panel = UIKit.OpenPanel<UiHomeAnim>(UILevel.PopUI);
			panel.transform.SetAsLastSibling();
			// The float amount is truncated toward zero, so 2.9 adds 2 to NumAdd[2]; the animation
			// below receives the same amount cast to long.
			DataMng.mUserData.NumAdd[2] += (int) mNumber;
			panel.MoveDiamond((long) mNumber, 6, 3);
			CL.MonoSingleton<CL.AudioManager>.Instance.PlaySound(CL.AudioManager.AudioType.GetDiamond);
		}
	}
}
