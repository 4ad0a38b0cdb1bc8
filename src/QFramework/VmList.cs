using System.Collections.Generic;
using System.ComponentModel;

namespace QFramework
{
	/// <summary>
	/// The rows of a list as view models. Value is bound to CUiList.ListVm, which makes one row view
	/// per view model. SetListItem fills the rows from data items, reusing the row view models it
	/// already has.
	/// </summary>
	public class VmList<T> : INotifyPropertyChanged where T : VmBase
	{
		public event PropertyChangedEventHandler PropertyChanged;

		private List<T> mValue = new List<T>();

		public List<T> Value
		{
			get { return mValue; }
			set
			{
				mValue = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value"));
			}
		}

		public void SetListItem<TItem, TVm>(List<TItem> items) where TItem : ItemBase where TVm : T, new()
		{
			List<T> rows = new List<T>();
			for (int i = 0; i < items.Count; i++)
			{
				T row = i < mValue.Count && mValue[i] is TVm ? mValue[i] : new TVm();
				row.index = i;
				row.SetItem(items[i]);
				rows.Add(row);
			}

			Value = rows;
		}
	}

	public class VmList : VmList<VmBase>
	{
	}
}
