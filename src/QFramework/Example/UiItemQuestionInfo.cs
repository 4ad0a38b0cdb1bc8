using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using CL;
using UnityEngine;
using UnityEngine.UI;


namespace QFramework.Example
{
    /// <summary>
    /// Quiz option row: the option text, tapped to answer.
    /// </summary>
    public class UiItemQuestionInfo : UIElement
    {

        private BindingSet<UiItemQuestionInfo, VmItemQuestionInfo> bindingSet;
        public Text TxtQuestion;
        public Button BtnSel;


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
            bindingSet.Bind(BtnSel).For(v => v.onClick).To(vm => vm.BtnSel.OnBtn);
            bindingSet.Bind(BtnSel).For(v => v.interactable).To(vm => vm.BtnSel.Interactable.Value);
            bindingSet.Build();
        }

    }

    public class VmItemQuestionInfo : VmBase
    {
        public VmString TxtQuestion = new VmString();
        /// <summary>
        /// Picks this option as the answer.
        /// </summary>
        public VmBtn BtnSel = new VmBtn();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            var item = val as ItemQuestionInfo;
            // Assumes an ItemQuestionInfo; any other item type makes item null and this line
            // throws.
            TxtQuestion.Value = item.option;
            BtnSel.DelOnBtn = () => { VmCenter.GetVm<VmQuestionView>().Answer(item, BtnSel); };
        }
    }
}
