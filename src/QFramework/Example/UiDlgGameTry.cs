/*
 * Shows a list of diamond entries with a close button, both bound on init to the VmDlgGameTry that
 * VmCenter returns; the view model opens the panel and fills the list.
 */
using QFramework;
using Cysharp.Threading.Tasks;
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Commands;
using Loxodon.Framework.Localizations;
using Loxodon.Framework.Localizations.Enums;
using Loxodon.Log;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiDlgGameTryData : UIPanelData
	{
	}

	public partial class UiDlgGameTry : UIPanel 
	{
		/// <summary>
		/// Public, so Unity serializes it like the generated references, but ClearUIComponents does
		/// not reset it.
		/// </summary>
		public UnityEngine.UI.Button BtnClose;
		public CUiList mList;
		private BindingSet<UiDlgGameTry, VmDlgGameTry> bindingSet;
   
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}

		protected override void OnInit (IUIData uiData = null)
		{
			mData = uiData as UiDlgGameTryData ?? new UiDlgGameTryData();
			bindingSet = this.CreateBindingSet<UiDlgGameTry, VmDlgGameTry>(VmCenter.GetVm<VmDlgGameTry>());
			// The list view shows whatever the model's list holds, so VmDlgGameTry.ShowUi and
			// UpdateVm refill it without touching this panel.
			bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
			bindingSet.Bind(BtnClose).For(v=>v.onClick).To(vm=>vm.BtnClose.OnBtn);
			bindingSet.Build();
		}

		protected override void OnOpen (IUIData uiData = null)
		{
    
		}

		protected override void OnShow ()
		{
      
		}

		protected override void OnHide ()
		{
   
		}

		protected override void OnClose ()
		{
      
		}
	}
}
