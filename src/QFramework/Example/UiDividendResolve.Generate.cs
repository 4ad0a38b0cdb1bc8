/*
 * Generated half of UiDividendResolve: editor-filled references to its close, add and confirm
 * buttons, an icon and three texts, plus a typed data accessor.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	// Generate Id:64c76d29-77eb-45a1-9f11-d942004136d4
	public partial class UiDividendResolve
	{
		public const string Name = "UiDividendResolve";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Image IconResolve;
		[SerializeField]
		public UnityEngine.UI.Button BtnAdd;
		[SerializeField]
		public UnityEngine.UI.Text TxtResolveNum;
		[SerializeField]
		public UnityEngine.UI.Text TxtGetDiamondNum;
		[SerializeField]
		public UnityEngine.UI.Text TxtResolveTip;
		[SerializeField]
		public UnityEngine.UI.Button BtnOk;
		
		private UiDividendResolveData mPrivateData = null;
		
		public UiDividendResolveData Data
        {
	        get
	        {
		        return mData;
	        }
        }
		
		UiDividendResolveData mData
		{
			get
			{
				// Lazy creation fills only mPrivateData, and mUIData stays as it was last set
				// until the setter runs.
				return mPrivateData ?? (mPrivateData = new UiDividendResolveData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		
		protected override void ClearUIComponents()
		{
			// Drops all seven references, then resets the data through the setter.
			BtnClose = null;
			IconResolve = null;
			BtnAdd = null;
			TxtResolveNum = null;
			TxtGetDiamondNum = null;
			TxtResolveTip = null;
			BtnOk = null;
			
			mData = null;
		}

	}
}
