/*
 * View for one friend-shop entry. BindVm casts the given view model to VmItemShopFriend, binds the
 * icon sprite name, the name and price texts and the click handler to its properties, then builds
 * the bindings.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

public class UiItemShopFriend : UIElement
{
    public AsyncSpriteLoader Icon;
    public Text TxtName;
    public Text TxtPrice;
    public Button BtnClick;
    public override string ComponentName
    {
        get
        {
            // Returns the runtime type name, so a subclass reports its own name.
            return GetType().Name;
        }
    }

    private BindingSet<UiItemShopFriend, VmItemShopFriend> bindingSet;

    public override void BindVm(VmBase viewmode)
    {
        base.BindVm(viewmode);
        // The as cast yields null when a different view model type is passed.
        bindingSet = this.CreateBindingSet<UiItemShopFriend, VmItemShopFriend>(viewmode as VmItemShopFriend);
        bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
        bindingSet.Bind(TxtName).For(v => v.text).To(vm => vm.TxtName.Value);
        bindingSet.Bind(TxtPrice).For(v => v.text).To(vm => vm.TxtPrice.Value);
        bindingSet.Bind(BtnClick).For(v => v.onClick).To(vm => vm.BtnClick.OnBtn);
        bindingSet.Build();
    }
}
