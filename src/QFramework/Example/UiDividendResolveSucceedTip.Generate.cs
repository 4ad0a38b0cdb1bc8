/*
 * Generated half of UiDividendResolveSucceedTip: references to a close button, a confirm button
 * and two texts, plus a typed data accessor over the base data field.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	// Generate Id:1c471af3-880d-4c93-9c0a-97c835299402
	public partial class UiDividendResolveSucceedTip
	{
		public const string Name = "UiDividendResolveSucceedTip";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Text TxtResolveNum;
		[SerializeField]
		public UnityEngine.UI.Text TxtResolveTip;
		[SerializeField]
		public UnityEngine.UI.Button BtnOk;
		
		private UiDividendResolveSucceedTipData mPrivateData = null;
		
		public UiDividendResolveSucceedTipData Data
        {
	        get
	        {
		        return mData;
	        }
        }
		
		UiDividendResolveSucceedTipData mData
		{
			get
			{
				// Returns the held object, or makes and keeps an empty one, so Data is never null.
				return mPrivateData ?? (mPrivateData = new UiDividendResolveSucceedTipData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		
		protected override void ClearUIComponents()
		{
			// Clears the four references first, then the data.
			BtnClose = null;
			TxtResolveNum = null;
			TxtResolveTip = null;
			BtnOk = null;
			
			mData = null;
		}

	}
}
