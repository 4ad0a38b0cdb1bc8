/*
 * Shows a list of diamond entries by binding its list view to the VmDiamondsGet model, and sends
 * an EventUnderUi with show set each time the panel opens. Binding is set up once in OnInit, and
 * the other lifecycle hooks do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using CL;
using DG.Tweening;
using QFramework;
using UnityEngine.Networking;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.Binding.Contexts;
using Loxodon.Framework.Commands;
using UnityEngine.Events;
using Loxodon.Framework.Localizations;
using Loxodon.Framework.Localizations.Enums;
using Loxodon.Log;
using UnityEngine.EventSystems;

namespace QFramework.Example
{
    public partial class UiDiamondsGet : UIPanel
    {
        public CUiList mList;
        BindingSet<UiDiamondsGet, VmDiamondsGet> bindingSet;

        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }

        protected override void OnInit(IUIData uiData = null)
        {
            mData = uiData as UiDiamondsGetData ?? new UiDiamondsGetData();
            // Bindings target whatever instance VmCenter returns, so items put into that model by
            // VmDiamondsGet.UpdateVm appear in mList.
            bindingSet = this.CreateBindingSet(VmCenter.GetVm<VmDiamondsGet>());
            bindingSet.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
           
            // Build must come after every Bind call, since it is what applies them.
            bindingSet.Build();
        }

        protected override void OnOpen(IUIData uiData = null)
        {
            TypeEventSystem.Send(new EventUnderUi() {show = true});
        }

        protected override void OnShow()
        {
          
        }

        protected override void OnHide()
        {
        }

        protected override void OnClose()
        {
        }
    }
}
