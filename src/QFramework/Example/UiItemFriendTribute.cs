/*
 * Tribute collection row driven by bindings. The view model takes the avatar name, the earnings
 * text and a claim handler from the item. The view binds its icon, text and button to those three
 * members.
 */
using UnityEngine.UI;
using System.Linq.Expressions;
using CL;
using UnityEngine;
using QFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
    public class VmItemFriendTribute : VmBase
    {
        public VmString IconSprite   = new VmString();
        public VmString TxtGetNum  = new VmString();
        public VmBtn BtnGet  = new VmBtn();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            // val must be an ItemFriendTribute; there is no null check before the fields are read.
            var item = val as ItemFriendTribute;
            IconSprite.Value = item.head_img;
            // The earnings are followed by a 元 suffix, so 3 becomes "3元".
            TxtGetNum.Value = $"{item.earnings}元";
            // The handler captures this row's button and item id. Each SetItem replaces the
            // previous delegate, so a click claims only the current item.
            BtnGet.DelOnBtn = () => { UiCenter.Instance.GetTributeReceive(BtnGet,item.id); };
        }
    }
    public class UiItemFriendTribute : UIElement
    {
        BindingSet<UiItemFriendTribute, VmItemFriendTribute> bindingSet;

        [SerializeField]
        public AsyncSpriteLoader Icon;

        [SerializeField]
        public Text TxtGetNum;

        [SerializeField]
        public Button BtnGet;

        private void Awake()
        {
        }


        protected override void OnBeforeDestroy()
        {
        }
        public override string ComponentName { get { return "UiItemFriendTribute"; } }
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            // viewmode must be a VmItemFriendTribute, because the `as` cast gives null for any
            // other type.
            bindingSet = this.CreateBindingSet<UiItemFriendTribute, VmItemFriendTribute>(viewmode as VmItemFriendTribute);

            // The loader's SpriteName follows the view model's IconSprite.
            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.IconSprite.Value);
            bindingSet.Bind(TxtGetNum).For(v => v.text).To(vm => vm.TxtGetNum.Value);
            // The click goes to OnBtn, which runs the claim delegate set in SetItem.
            bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);

            // Build is called once, after all three bindings are declared.
            bindingSet.Build();
        }
    }
}
