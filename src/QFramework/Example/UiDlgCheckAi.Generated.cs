/*
 * Generated half of UiDlgCheckAi: references to a close button, a slider and two images, the
 * second of which the panel moves along with the slider, plus a typed data accessor.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	// Generate Id:aadb3176-6362-4803-8ad8-d77fc8d8acd8
	public partial class UiDlgCheckAi
	{
		public const string Name = "UiDlgCheckAi";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Slider Slider;
		[SerializeField]
		public UnityEngine.UI.Image ImgContent;
		[SerializeField]
		public UnityEngine.UI.Image ImgPuzzle;
		
		private UiDlgCheckAiData mPrivateData = null;
		
		public UiDlgCheckAiData Data
        {
	        get
	        {
		        return mData;
	        }
        }
		
		UiDlgCheckAiData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiDlgCheckAiData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		
		protected override void ClearUIComponents()
		{
			// Clears the four references, then the data through its setter.
			BtnClose = null;
			Slider = null;
			ImgContent = null;
			ImgPuzzle = null;
			
			mData = null;
		}

	}
}
