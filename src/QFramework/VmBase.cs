namespace QFramework
{
	/// <summary>
	/// Base of every view model. A list row keeps its data item in mItem and its place in the list
	/// in index (set by VmList before SetItem).
	/// </summary>
	public class VmBase
	{
		public ItemBase mItem;
		public int index;

		public VmBase()
		{
		}

		public virtual void SetItem(ItemBase val)
		{
			mItem = val;
		}

		public virtual void UpdataAllVm()
		{
		}
	}
}
