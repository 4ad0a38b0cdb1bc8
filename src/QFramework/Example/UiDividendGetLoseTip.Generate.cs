/*
 * Generated half of the UiDividendGetLoseTip panel, with no scene references: its empty data
 * class, a name constant, and a data accessor that builds an empty object when none is held.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public class UiDividendGetLoseTipData : UIPanelData
	{
	}

	// Generate Id:55007686-e1d0-407c-bb7b-998d7e2ac49b
	public partial class UiDividendGetLoseTip
	{
		public const string Name = "UiDividendGetLoseTip";
		
		private UiDividendGetLoseTipData mPrivateData = null;
		
		public UiDividendGetLoseTipData Data
        {
	        get
	        {
		        return mData;
	        }
        }
		
		UiDividendGetLoseTipData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiDividendGetLoseTipData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		
		protected override void ClearUIComponents()
		{
			
			// Nulls both data fields through the setter.
			mData = null;
		}

	}
}
