/*
 * View model and panel for a back button that pops the navigation stack; opening the panel moves
 * it to the last sibling and sends EventUnderUi with show true, and hiding it sends show false.
 */
using QF;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.ViewModels;
using QFramework.Example;

namespace QFramework.Example
{
    public class VmNavigation : VmBase
    {
        //定义Loxodon框架中的属性,用于依赖项属性绑定(必须用Vm开头，读写属性)
        public VmBtn BtnBack = new VmBtn();
        //构造时，添加事件
        public VmNavigation()
        {
            BtnBack.DelOnBtn = () =>
            {
                Navigation.Pop();
                BtnBack.SetEnable(true);//viewmodel中的属性是将Button的可交互状态同步的，调用Setenable两个同步会再次反转
            };
        }
    }
    public class UiNavigationData : UIPanelData
    {
        public UiNavigationData()
        {
        }
    }
}
namespace QFramework.Example
{
    public partial class UiNavigation : UIPanel
    {
        protected override void ProcessMsg(int eventId, QMsg msg)
        {
        }
        protected override void OnInit(IUIData uiData = null)
        {
            // Falls back to a new empty data object when uiData is null or of another type.
            mData = uiData as UiNavigationData ?? new UiNavigationData();
            
            bindingSet = this.CreateBindingSet(global::VmCenter.GetVm<VmNavigation>());
            bindingSet.Bind(BtnBack).For(v => v.interactable).To(vm => vm.BtnBack.Interactable.Value);
            
            bindingSet.Bind(BtnBack).For(v => v.onClick).To(vm => vm.BtnBack.OnBtn);
            bindingSet.Build();
        }

	    protected override void OnOpen(IUIData uiData = null)
		{
            // As the last sibling it is drawn after, and so above, the other children of its
            // parent.
            transform.SetAsLastSibling();
			//关闭弹窗主页面的一些组件
			TypeEventSystem.Send(new EventUnderUi() { show = true });
        } 
		protected override void OnShow()
		{
		}
		
		/// <summary>
		/// Pairs with the event sent in OnOpen, so listeners receive show false whenever the panel
		/// is hidden.
		/// </summary>
		protected override void OnHide()
		{
			TypeEventSystem.Send(new EventUnderUi() { show = false });
		}
		
		protected override void OnClose()
		{
		}
    }
}
