/*
 * Generated half of UiDividendView, the largest panel here. It holds editor-filled references to a
 * head icon, dividend texts and tips, a permanent and a moment section, six item buttons, a
 * compound button and a resolve section, plus a typed data accessor. ClearUIComponents nulls each
 * reference and then the data.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	// Generate Id:74801315-29b9-416c-bed6-a06bd0e881ff
	public partial class UiDividendView
	{
		public const string Name = "UiDividendView";
		
		/// <summary>
		/// Serialized so the prefab wires each reference; UiDividendView's logic half assigns none
		/// of them.
		/// </summary>
		[SerializeField]
		public UnityEngine.UI.Image HeadIcon;
		[SerializeField]
		public UnityEngine.UI.Text TxtTodayHeightDividend;
		[SerializeField]
		public UnityEngine.UI.Button MyDividend;
		[SerializeField]
		public UnityEngine.UI.Text TxtMyDividend;
		[SerializeField]
		public UnityEngine.UI.Image GetIcon;
		[SerializeField]
		public UnityEngine.UI.Image DividendTip;
		[SerializeField]
		public UnityEngine.UI.Button BtnDividendTip;
		[SerializeField]
		public UnityEngine.UI.Image DividendPermanent;
		[SerializeField]
		public UnityEngine.UI.Text TxtDividendPermanentCurMulit;
		[SerializeField]
		public UnityEngine.UI.Button BtnMulit;
		[SerializeField]
		public UnityEngine.UI.Text TxtDividendPermanentTime;
		[SerializeField]
		public UnityEngine.UI.Button BtnDividendPermanentTimeAdd;
		[SerializeField]
		public UnityEngine.UI.Text TxtDividendPermanentConsumeNum;
		/// <summary>
		/// The moment section has only an image and a time text, with no buttons of its own.
		/// </summary>
		[SerializeField]
		public UnityEngine.UI.Image DividendMoment;
		[SerializeField]
		public UnityEngine.UI.Text TxtDividentMomentTime;
		[SerializeField]
		public UnityEngine.UI.Image MySnack;
		/// <summary>
		/// Item01 to Item06 are separate fields rather than an array, so code that handles all six
		/// must name each one.
		/// </summary>
		[SerializeField]
		public UnityEngine.UI.Button Item01;
		[SerializeField]
		public UnityEngine.UI.Button Item02;
		[SerializeField]
		public UnityEngine.UI.Button Item03;
		[SerializeField]
		public UnityEngine.UI.Button Item04;
		[SerializeField]
		public UnityEngine.UI.Button Item05;
		[SerializeField]
		public UnityEngine.UI.Button Item06;
		[SerializeField]
		public UnityEngine.UI.Button BtnCompound;
		[SerializeField]
		public UnityEngine.UI.Image ResolveNode;
		[SerializeField]
		public UnityEngine.UI.Image ResolveIcon;
		[SerializeField]
		public UnityEngine.UI.Text TxtResolveType;
		[SerializeField]
		public UnityEngine.UI.Button BtnResolve;
		
		private UiDividendViewData mPrivateData = null;
		
		public UiDividendViewData Data
        {
	        get
	        {
		        return mData;
	        }
        }
		
		UiDividendViewData mData
		{
			get
			{
				// An empty UiDividendViewData is made on first read and kept until
				// ClearUIComponents runs.
				return mPrivateData ?? (mPrivateData = new UiDividendViewData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
		
		protected override void ClearUIComponents()
		{
			// Clears all twenty-seven references in declaration order; a reference added above is
			// cleared only if it is also listed here.
			HeadIcon = null;
			TxtTodayHeightDividend = null;
			MyDividend = null;
			TxtMyDividend = null;
			GetIcon = null;
			DividendTip = null;
			BtnDividendTip = null;
			DividendPermanent = null;
			TxtDividendPermanentCurMulit = null;
			BtnMulit = null;
			TxtDividendPermanentTime = null;
			BtnDividendPermanentTimeAdd = null;
			TxtDividendPermanentConsumeNum = null;
			DividendMoment = null;
			TxtDividentMomentTime = null;
			MySnack = null;
			Item01 = null;
			Item02 = null;
			Item03 = null;
			Item04 = null;
			Item05 = null;
			Item06 = null;
			BtnCompound = null;
			ResolveNode = null;
			ResolveIcon = null;
			TxtResolveType = null;
			BtnResolve = null;
			
			// Resetting through the setter also clears mUIData.
			mData = null;
		}

	}
}
