/*
 * Generated half of the UiMyWXMes panel: serialized name and ID input fields, their text labels
 * and a save button, plus lazily created panel data and the binding set the hand-written OnInit
 * builds against VmMyWXMes.
 */
using UnityEngine;

namespace QFramework.Example
{
	// Generate Id:20294a83-9f9d-42f4-8fed-2c254cbb997c
	public partial class UiMyWXMes
	{
		public const string Name = "UiMyWXMes";
		
		[SerializeField]
		public UnityEngine.UI.InputField InputNameField;
		[SerializeField]
		public UnityEngine.UI.Text TxtName;
		[SerializeField]
		public UnityEngine.UI.InputField InputIDNumField;
		[SerializeField]
		public UnityEngine.UI.Text TxtIDNum;
		[SerializeField]
		public UnityEngine.UI.Button BtnSave;
		
		private UiMyWXMesData mPrivateData = null;
		
		protected override void ClearUIComponents()
		{
			InputNameField = null;
			TxtName = null;
			InputIDNumField = null;
			TxtIDNum = null;
			BtnSave = null;
			
			mData = null;
		}
		
		public UiMyWXMesData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiMyWXMesData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiMyWXMesData());
			}
			set
			{
				// The setter writes the same object to mUIData and the private field, so both
				// refer to one data instance.
				mUIData = value;
				mPrivateData = value;
			}
		}

		Loxodon.Framework.Binding.Builder.BindingSet<UiMyWXMes, VmMyWXMes> BsMyWXMes;
	}
}
