/*
 * Displays one answer option as text. VmItemQuestionInfo copies an ItemQuestionInfo's option into
 * TxtQuestion, and BindVm binds that value to the Text component, so later changes to the value
 * update the label.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;
using UnityEngine;
using UnityEngine.UI;


namespace QFramework.Example
{
    public class UiItemQuestionInfo : UIElement
    {

        private BindingSet<UiItemQuestionInfo, VmItemQuestionInfo> bindingSet;
        public Text TxtQuestion;


        void Awake()
        {
        }

        protected override void OnBeforeDestroy()
        {
        }

        public override string ComponentName
        {
            get { return "UiItemQuestionInfo"; }
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet =
                this.CreateBindingSet<UiItemQuestionInfo, VmItemQuestionInfo>(viewmode as VmItemQuestionInfo);
            bindingSet.Bind(TxtQuestion).For(v => v.text).To(vm => vm.TxtQuestion.Value);
            bindingSet.Build();
        }

    }

    public class VmItemQuestionInfo : VmBase
    {
        public VmString TxtQuestion = new VmString();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            // SetItem expects an ItemQuestionInfo, because the as cast gives null for any other
            // item type.
            var item = val as ItemQuestionInfo;
            TxtQuestion.Value = item.option;
        }
    }
}
