/*
 * Generated half of the UiNavigation panel: the serialized back button, lazily created panel data,
 * and the binding set the other half builds in OnInit.
 */
using UnityEngine;

namespace QFramework.Example
{
	// Generate Id:5930c6a3-f4f9-497c-96bd-60a47133cf0c
	public partial class UiNavigation
	{
		public const string Name = "UiNavigation";
		
		[SerializeField]
		public UnityEngine.UI.Button BtnBack;
		
		private UiNavigationData mPrivateData = null;
		
		protected override void ClearUIComponents()
		{	
			BtnBack = null;
			
			mData = null;
			
		}
		
		public UiNavigationData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiNavigationData mData
		{
			get
			{
				// Reading after ClearUIComponents nulls the field yields a fresh empty data
				// object, never null.
				return mPrivateData ?? (mPrivateData = new UiNavigationData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

		Loxodon.Framework.Binding.Builder.BindingSet<UiNavigation, VmNavigation> bindingSet;
	}
}
