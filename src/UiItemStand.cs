/*
 * View for a stand entry. BindVm binds the price text, the build button's interactable flag and
 * click handler, and the build marker's visibility to VmItemStand. That view model sets the marker
 * for level zero only.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

public class UiItemStand : UIElement
{
    public Text TxtPrice;
    public Button BtnBuild;
    public GameObject GoBuild;

    public override string ComponentName
    {
        get
        {
            return GetType().Name;
        }
    }

    private BindingSet<UiItemStand, VmItemStand> bindingSet;

    public override void BindVm(VmBase viewmode)
    {
        base.BindVm(viewmode);
        bindingSet = this.CreateBindingSet<UiItemStand, VmItemStand>(viewmode as VmItemStand);
        bindingSet.Bind(TxtPrice).For(v => v.text).To(vm => vm.TxtPrice.Value);
        // Both bindings target BtnBuild, so the button's enabled state follows the view model's
        // flag.
        bindingSet.Bind(BtnBuild).For(v => v.interactable).To(vm => vm.BtnBuild.Interactable.Value);
        bindingSet.Bind(BtnBuild).For(v => v.onClick).To(vm => vm.BtnBuild.OnBtn);
        bindingSet.Bind(GoBuild).For(v => v.activeSelf).To(vm => vm.ShowBuild.Value);
        bindingSet.Build();
    }
}
