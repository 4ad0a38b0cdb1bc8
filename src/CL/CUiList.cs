using System;
using System.Collections.Generic;
using QFramework;
using UnityEngine;

namespace CL
{
	/// <summary>
	/// A list view. ListVm gets the row view models (bound from VmList.Value) and shows one row view
	/// per view model under this object, named by its place ("0", "1", ...). Rows are kept in
	/// mListItem and used again: rows beyond the count are hidden, and a row is bound with BindVm
	/// when it gets a view model other than the one it shows. The row view for VmItemX is UiItemX
	/// (what the list's prefab template was), looked up beside the view model's namespace, then in
	/// the global and QFramework.Example namespaces.
	/// </summary>
	public class CUiList : MonoBehaviour
	{
		private static readonly Dictionary<Type, Type> sRowTypes = new Dictionary<Type, Type>();

		public List<GameObject> mListItem = new List<GameObject>();
		private readonly List<UIElement> mRows = new List<UIElement>();
		private readonly List<VmBase> mRowVms = new List<VmBase>();
		private IEnumerable<VmBase> mListVm;

		public IEnumerable<VmBase> ListVm
		{
			get { return mListVm; }
			set
			{
				mListVm = value;
				List<VmBase> vms = value == null ? new List<VmBase>() : new List<VmBase>(value);
				for (int i = 0; i < vms.Count; i++)
				{
					if (i == mRows.Count)
					{
						UIElement row = (UIElement)PrefabStandIn.Create(GetRowType(vms[i].GetType()), i.ToString(), transform);
						mRows.Add(row);
						mRowVms.Add(null);
						mListItem.Add(row.gameObject);
					}

					mListItem[i].SetActive(true);
					if (mRowVms[i] != vms[i])
					{
						mRowVms[i] = vms[i];
						mRows[i].BindVm(vms[i]);
					}
				}

				for (int i = vms.Count; i < mRows.Count; i++)
				{
					mListItem[i].SetActive(false);
				}
			}
		}

		private static Type GetRowType(Type vmType)
		{
			Type rowType;
			if (sRowTypes.TryGetValue(vmType, out rowType))
			{
				return rowType;
			}

			string name = "Ui" + vmType.Name.Substring(2);
			string[] spaces = { vmType.Namespace, null, "QFramework.Example" };
			foreach (string space in spaces)
			{
				foreach (Type type in vmType.Assembly.GetTypes())
				{
					if (type.Namespace == space && !type.IsAbstract && typeof(UIElement).IsAssignableFrom(type)
						&& string.Equals(type.Name, name, StringComparison.OrdinalIgnoreCase))
					{
						sRowTypes[vmType] = type;
						return type;
					}
				}
			}

			throw new InvalidOperationException("No row view " + name + " for " + vmType.FullName);
		}
	}
}
