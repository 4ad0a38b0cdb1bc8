using UnityEngine;

namespace QFramework.Example
{
	public class UiBlackBgData : UIPanelData
	{
	}

	/// <summary>
	/// The dim backdrop under the dialogs that BlackBg opens.
	/// </summary>
	public partial class UiBlackBg : UIPanel
	{
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiBlackBgData ?? new UiBlackBgData();
			ImgBg.color = new Color32(0, 0, 0, 160);
		}
	}
}
