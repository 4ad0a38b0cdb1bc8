/*
 * Generated half of UiDiamondsGet, giving the panel its name constant and a typed data accessor.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	// Generate Id:b97e79bc-6f69-41a4-8671-101bf45fb6d1
	public partial class UiDiamondsGet
	{
		public const string Name = "UiDiamondsGet";
		
		private UiDiamondsGetData mPrivateData = null;
		
		public UiDiamondsGetData Data
        {
	        get
	        {
		        return mData;
	        }
        }
		
		UiDiamondsGetData mData
		{
			get
			{
				// Never returns null, because after ClearUIComponents the next read makes a fresh
				// empty data object.
				return mPrivateData ?? (mPrivateData = new UiDiamondsGetData());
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
