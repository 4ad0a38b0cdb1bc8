using System;

namespace QFramework
{
	/// <summary>
	/// A toggle's view model. OnTog is bound to Toggle.onValueChanged: it keeps the new state in IsOn
	/// and calls DelOnTog. Index tells the toggles of one group apart.
	/// </summary>
	public class VmTog
	{
		public int Index;
		public VmBool IsOn = new VmBool();
		public VmBool Interactable = new VmBool();
		public Action<bool> DelOnTog;

		public VmTog()
		{
		}

		public VmTog(int index)
		{
			Index = index;
		}

		public VmTog(bool isOn)
		{
			IsOn.Value = isOn;
		}

		public void OnTog(bool isOn)
		{
			IsOn.Value = isOn;
			DelOnTog?.Invoke(isOn);
		}
	}
}
