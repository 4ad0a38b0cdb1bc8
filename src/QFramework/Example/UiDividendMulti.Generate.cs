/*
 * Generated half of UiDividendMulti: references to a back button and three texts, plus a typed
 * data accessor whose setter keeps the base field in step.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	// Generate Id:20dbc551-85e0-4a9c-9d8a-5c6e11f8450a
	public partial class UiDividendMulti
	{
		public const string Name = "UiDividendMulti";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnBack;
		[SerializeField]
		public UnityEngine.UI.Text TxtCurMulit;
		[SerializeField]
		public UnityEngine.UI.Text TxtCurScore;
		[SerializeField]
		public UnityEngine.UI.Text TxtTip;
		
		private UiDividendMultiData mPrivateData = null;
		
		public UiDividendMultiData Data
        {
	        get
	        {
		        return mData;
	        }
        }
		
		UiDividendMultiData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiDividendMultiData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		
		protected override void ClearUIComponents()
		{
			// Clears all four references, then clears the data through its setter, which also
			// nulls mUIData.
			BtnBack = null;
			TxtCurMulit = null;
			TxtCurScore = null;
			TxtTip = null;
			
			mData = null;
		}

	}
}
