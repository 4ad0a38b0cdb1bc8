/*
 * A tap hands the row to VmMyInviteFriends.SelectBg, which clears every other row's mark and makes
 * this background the poster's.
 */
namespace QFramework.Example
{
	/// <summary>
	/// One background to choose from on the invite poster.
	/// </summary>
	public class VmItemInviteBg : VmBase
	{
		public DataBg Bg;
		public VmString Thumb = new VmString();
		public VmBool IsSelect = new VmBool(false);
		public VmBtn BtnSel = new VmBtn();

		public VmItemInviteBg()
		{
			BtnSel.DelOnBtn = () =>
			{
				Select();
				BtnSel.SetEnable(true);
			};
		}

		public override void SetItem(ItemBase val)
		{
			base.SetItem(val);
			Bg = val as DataBg;
			Thumb.Value = Bg.thumb;
			// Rows start unselected; the owning page then selects the first one.
			IsSelect.Value = false;
		}

		public void Select()
		{
			VmCenter.GetVm<VmMyInviteFriends>().SelectBg(this);
		}
	}
}
