/*
 * Generated half of the UiDividendGetMomentTip panel, with no scene references: its empty data
 * class, a name constant, and a data accessor that builds an empty object when none is held.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public class UiDividendGetMomentTipData : UIPanelData
	{
	}

	// Generate Id:9a2cd371-f04f-42b0-845f-71770c3c628f
	public partial class UiDividendGetMomentTip
	{
		public const string Name = "UiDividendGetMomentTip";
		
		private UiDividendGetMomentTipData mPrivateData = null;
		
		public UiDividendGetMomentTipData Data
        {
	        get
	        {
		        return mData;
	        }
        }
		
		UiDividendGetMomentTipData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiDividendGetMomentTipData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		
		protected override void ClearUIComponents()
		{
			
			// After this, the next read of Data creates a new empty object.
			mData = null;
		}

	}
}
