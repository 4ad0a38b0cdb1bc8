/*
 * Generated half of the UiDiamondWatch panel: a name constant, an empty data class, and a typed
 * data accessor that creates an empty object when none is held.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public class UiDiamondWatchData : UIPanelData
	{
	}

	// Generate Id:08518ab8-ab3f-4d66-8099-393076806b0b
	public partial class UiDiamondWatch
	{
		public const string Name = "UiDiamondWatch";
		
		private UiDiamondWatchData mPrivateData = null;
		
		public UiDiamondWatchData Data
        {
	        get
	        {
		        return mData;
	        }
        }
		
		UiDiamondWatchData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiDiamondWatchData());
			}
			set
			{
				// Keeps mUIData in step with the typed copy, whereas the lazy getter above fills
				// only mPrivateData.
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
