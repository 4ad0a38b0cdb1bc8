/*
 * Generated half of the UiDiamondsInvite panel: editor-filled references to its buttons, head
 * image and texts, plus a typed data accessor. ClearUIComponents drops every reference and then
 * the data, so a later read of Data gives a new empty object.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	// Generate Id:bd0a4492-6e9a-4faf-ad57-669cfac52ec8
	public partial class UiDiamondsInvite
	{
		public const string Name = "UiDiamondsInvite";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnClose;
		[SerializeField]
		public UnityEngine.UI.Button BtnInvite;
		[SerializeField]
		public UnityEngine.UI.Image HeadIcon;
		[SerializeField]
		public UnityEngine.UI.Text TxtLevel;
		[SerializeField]
		public UnityEngine.UI.Text TxtRewardDimNum;
		[SerializeField]
		public UnityEngine.UI.Button BtnGet;
		[SerializeField]
		public UnityEngine.UI.Button BtnLeft;
		[SerializeField]
		public UnityEngine.UI.Button BtnRight;
		[SerializeField]
		public UnityEngine.UI.Text TxtCurPage;
		
		private UiDiamondsInviteData mPrivateData = null;
		
		public UiDiamondsInviteData Data
        {
	        get
	        {
		        return mData;
	        }
        }
		
		UiDiamondsInviteData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiDiamondsInviteData());
			}
			set
			{
				// Writing null here clears both the base field and the typed copy.
				mUIData = value;
				mPrivateData = value;
			}
		}
		
		protected override void ClearUIComponents()
		{
			BtnClose = null;
			BtnInvite = null;
			HeadIcon = null;
			TxtLevel = null;
			TxtRewardDimNum = null;
			BtnGet = null;
			BtnLeft = null;
			BtnRight = null;
			TxtCurPage = null;
			
			// Goes through the setter, so mUIData is cleared as well.
			mData = null;
		}

	}
}
