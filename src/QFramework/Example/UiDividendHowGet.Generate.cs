/*
 * Generated half of the UiDividendHowGet panel, with no scene references: its empty data class, a
 * name constant, and a data accessor that builds an empty object when none is held.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public class UiDividendHowGetData : UIPanelData
	{
	}

	// Generate Id:6572b96a-56fb-423c-a4fa-7f9b40bbc287
	public partial class UiDividendHowGet
	{
		public const string Name = "UiDividendHowGet";
		
		private UiDividendHowGetData mPrivateData = null;
		
		public UiDividendHowGetData Data
        {
	        get
	        {
		        return mData;
	        }
        }
		
		UiDividendHowGetData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiDividendHowGetData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		
		protected override void ClearUIComponents()
		{
			
			// Resets both data fields through the setter.
			mData = null;
		}

	}
}
