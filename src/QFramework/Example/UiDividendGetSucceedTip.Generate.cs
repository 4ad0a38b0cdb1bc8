/*
 * Generated half of the UiDividendGetSucceedTip panel, with no scene references: its empty data
 * class, a name constant, and a data accessor that builds an empty object when none is held.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public class UiDividendGetSucceedTipData : UIPanelData
	{
	}

	// Generate Id:adee9fa9-c259-467d-9dee-c6a9fa3439f9
	public partial class UiDividendGetSucceedTip
	{
		public const string Name = "UiDividendGetSucceedTip";
		
		private UiDividendGetSucceedTipData mPrivateData = null;
		
		public UiDividendGetSucceedTipData Data
        {
	        get
	        {
		        return mData;
	        }
        }
		
		UiDividendGetSucceedTipData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiDividendGetSucceedTipData());
			}
			set
			{
				// Both fields always receive the same object, null included.
				mUIData = value;
				mPrivateData = value;
			}
		}
		
		protected override void ClearUIComponents()
		{
			
			mData = null;
		}

	}
}
