/*
 * View for one invite step that binds its point and invited-count texts to VmItemStepInvited. The
 * point text arrives with rich-text color tags already set by that view model.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

public class UiItemStepInvited : UIElement
{
    public Text TxtPoint;
    public Text TxtInvited;

    public override string ComponentName
    {
        get
        {
            // Reports the fixed name "UiItemShop" instead of its own type name.
            return "UiItemShop";
        }
    }

    private BindingSet<UiItemStepInvited, VmItemStepInvited> bindingSet;

    public override void BindVm(VmBase viewmode)
    {
        base.BindVm(viewmode);
        bindingSet = this.CreateBindingSet<UiItemStepInvited, VmItemStepInvited>(viewmode as VmItemStepInvited);
        bindingSet.Bind(TxtPoint).For(v => v.text).To(vm => vm.TxtPoint.Value);
        bindingSet.Bind(TxtInvited).For(v => v.text).To(vm => vm.TxtInvited.Value);
        bindingSet.Build();
    }
}
