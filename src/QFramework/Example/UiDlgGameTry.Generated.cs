/*
 * Generated half of UiDlgGameTry: one UiItemDiamonds reference and a typed data accessor, while
 * BtnClose and the list are declared by hand in the other half.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	// Generate Id:4bdd7f25-d67c-4fb9-9cad-b9c714086327
	public partial class UiDlgGameTry
	{
		public const string Name = "UiDlgGameTry";
		
		[SerializeField]
		public UiItemDiamonds ItemDiamondsGet01;
		
		private UiDlgGameTryData mPrivateData = null;
		
		public UiDlgGameTryData Data
        {
	        get
	        {
		        return mData;
	        }
        }
		
		UiDlgGameTryData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiDlgGameTryData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		
		protected override void ClearUIComponents()
		{
			// Only the generated reference is cleared; the hand-declared BtnClose and mList keep
			// their values.
			ItemDiamondsGet01 = null;
			
			mData = null;
		}

	}
}
