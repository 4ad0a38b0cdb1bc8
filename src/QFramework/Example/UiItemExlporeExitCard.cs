/*
 * Reward card row with three sections, coin, diamond and prosperity, each a GameObject with its
 * own amount text. BindVm ties every section's visibility and text to a VmItemExlporeExitCard, so
 * the model decides which sections appear and what numbers they show.
 */
using UnityEngine.UI;
using UnityEngine;
using QFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
    /// <summary>
    /// One gathered explore reward (coin, diamond or prosperity) on the exit and reward screens.
    /// </summary>
    public class UiItemExlporeExitCard : UIElement
    {
        [SerializeField]
        public GameObject GoCoin;
        [SerializeField]
        public Text TxtRewardCoinNum;
        [SerializeField]
        public GameObject GoDiamond;
        [SerializeField]
        public Text TxtRewardDiamondNum;
        [SerializeField]
        public GameObject GoProsperity;
        [SerializeField]
        public Text TxtRewardProsperityNum;

        BindingSet<UiItemExlporeExitCard, VmItemExlporeExitCard> bindingSet;

        protected override void OnBeforeDestroy()
        {
        }
        public override string ComponentName { get { return "UiItemExlporeExitCard"; } }
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet = this.CreateBindingSet<UiItemExlporeExitCard, VmItemExlporeExitCard>(viewmode as VmItemExlporeExitCard);
            // activeSelf is bound one way from the model's flag, so a section is shown or hidden
            // by setting GoCoin, GoDiamond or GoProsperity in the model. More than one can be on
            // at once, because nothing here makes them exclusive.
            bindingSet.Bind(GoCoin).For(v => v.activeSelf).To(vm => vm.GoCoin.Value);
            bindingSet.Bind(TxtRewardCoinNum).For(v => v.text).To(vm => vm.TxtRewardCoinNum.Value);
            bindingSet.Bind(GoDiamond).For(v => v.activeSelf).To(vm => vm.GoDiamond.Value);
            bindingSet.Bind(TxtRewardDiamondNum).For(v => v.text).To(vm => vm.TxtRewardDiamondNum.Value);
            bindingSet.Bind(GoProsperity).For(v => v.activeSelf).To(vm => vm.GoProsperity.Value);
            bindingSet.Bind(TxtRewardProsperityNum).For(v => v.text).To(vm => vm.TxtRewardProsperityNum.Value);
            bindingSet.Build();
        }
    }
}
