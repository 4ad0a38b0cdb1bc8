using UnityEngine;

namespace QFramework.Example
{
	/// <summary>
	/// View model for one level tab of the staple market.
	/// </summary>
	public class VmItemStapleLevel : VmBase
	{
		public VmString TxtLevel = new VmString();
		public VmTog TogLevel = new VmTog(0);

		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			ItemStapleLevel item = val as ItemStapleLevel;
			TxtLevel.Value = $"{item.level}级";

			// Like the kind tab: only a tab that turns on with another level fetches its list.
			TogLevel.DelOnTog = (bool isOn) =>
			{
				if (isOn && DataMng.StapleStrLevel != item.level)
				{
					DataMng.StapleStrLevel = item.level;
					UiCenter.Instance.GetStapleData(DataMng.StapleStrType, DataMng.StapleStrLevel);
				}
			};
		}
	}
}
