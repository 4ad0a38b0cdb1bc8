/*
 * Supplies the add-friend panel's data type, its binding-set field and its lifecycle hooks. The
 * hooks show the ad banner when the panel opens and hide it when the panel is hidden.
 */
using UnityEngine;
using QFramework;
using QFramework.Example;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Candlelight;

namespace QFramework.Example
{
	public class UiFriAddData : UIPanelData
	{
	}
	public partial class UiFriAdd: UIPanel
	{
        private BindingSet<UiFriAdd, VmFriAdd> bsFriAdd;
		
		protected override void OnOpen(IUIData uiData = null)
		{
            AdsMgr.Instance.ShowBanner();
		}
		
		protected override void OnShow()
		{
		}
		
		protected override void OnHide()
		{
            AdsMgr.Instance.HideBanner();
		}
		
		protected override void OnClose()
		{
		}
	}
}
