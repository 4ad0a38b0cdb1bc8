using UnityEngine;

namespace QFramework
{
	/// <summary>
	/// A part of a panel, such as a list row. BindVm hands it the view model it shows; list loaders
	/// that fill rows by hand call SetItemData with the data item and its place in the list.
	/// </summary>
	public abstract class UIElement : MonoBehaviour
	{
		public abstract string ComponentName { get; }

		public virtual void BindVm(VmBase vm)
		{
		}

		public virtual void SetItemData(ItemBase itemData, int itemIndex)
		{
		}

		protected virtual void OnBeforeDestroy()
		{
		}

		protected void OnDestroy()
		{
			OnBeforeDestroy();
		}
	}
}
