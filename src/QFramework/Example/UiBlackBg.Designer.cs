using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public partial class UiBlackBg
	{
		public const string Name = "UiBlackBg";

		[SerializeField] public Image ImgBg;

		private UiBlackBgData mPrivateData = null;

		protected override void ClearUIComponents()
		{
			ImgBg = null;

			mData = null;
		}

		public UiBlackBgData Data
		{
			get
			{
				return mData;
			}
		}

		UiBlackBgData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiBlackBgData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
