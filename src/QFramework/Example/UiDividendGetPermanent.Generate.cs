/*
 * Generated half of the UiDividendGetPermanent panel, with no scene references: its empty data
 * class, a name constant, and a data accessor that builds an empty object when none is held.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public class UiDividendGetPermanentData : UIPanelData
	{
	}

	// Generate Id:63a87bfe-0351-4f81-834a-901f2f232201
	public partial class UiDividendGetPermanent
	{
		public const string Name = "UiDividendGetPermanent";
		
		private UiDividendGetPermanentData mPrivateData = null;
		
		public UiDividendGetPermanentData Data
        {
	        get
	        {
		        return mData;
	        }
        }
		
		UiDividendGetPermanentData mData
		{
			get
			{
				// Lazy creation sets only mPrivateData and leaves mUIData as it was.
				return mPrivateData ?? (mPrivateData = new UiDividendGetPermanentData());
			}
			set
			{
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
