using UnityEngine;
using QFramework;
using UnityEngine.UI;
using CL;
using DG.Tweening;
using Spine.Unity;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
	public class UiDiamondGetTipData : UIPanelData
	{
	}
	public class UiDiamondGetTip : UIPanel
	{		
		public const string Name = "UiDiamondGetTip";
		
		[SerializeField] public Button BtnClose;
		[SerializeField] public Text TxtGetTip;
		[SerializeField] public Button BtnGet;
		
		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDiamondGetTipData ?? new UiDiamondGetTipData();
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
			BtnClose = null;
			TxtGetTip = null;
			BtnGet = null;
			
			mData = null;
		}
		
		public UiDiamondGetTipData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiDiamondGetTipData mPrivateData = null;

		UiDiamondGetTipData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiDiamondGetTipData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
