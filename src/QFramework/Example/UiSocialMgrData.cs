/*
 * Empty panel data type with only a parameterless constructor; it carries no values into its
 * panel.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiSocialMgrData : UIPanelData
	{
		public UiSocialMgrData()
		{
		}
	}
}
