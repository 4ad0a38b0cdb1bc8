namespace QFramework.Example
{
	/// <summary>
	/// View model for one staple a rare food needs; the plus sign joins it to the next one, and
	/// grey marks a staple shown as missing.
	/// </summary>
	public class VmItemStapleNeed : VmBase
	{
		public VmString Icon = new VmString();
		public VmString TxtLevel = new VmString();
		public VmBool IsPlus = new VmBool(true);
		public VmBool IsGrey = new VmBool(false);

		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			ItemStapleNeed item = val as ItemStapleNeed;
			Icon.Value = item.thumb;
			TxtLevel.Value = $"{item.level}级";
			IsPlus.Value = true;
			IsGrey.Value = false;
		}

		public void SetPlus(bool show)
		{
			IsPlus.Value = show;
		}

		public void SetGrey(bool grey)
		{
			IsGrey.Value = grey;
		}
	}
}
