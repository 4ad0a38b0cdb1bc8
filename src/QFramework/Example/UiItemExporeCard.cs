/*
 * A flippable reward card for an exploration draw: the view binds its child objects, texts,
 * rotation, position and open button to the paired view model, and the view model decides what is
 * visible from the bound item's Step and type. SetItem copies the item's stored angles into the
 * card's rotation and writes the view's reported position back into the item. At step 0 only the
 * back shows, at step 1 the result depends on the current Y rotation, and at step 2 the face for
 * the reward type shows with the back hidden. Clicking a step-0 card moves it to step 1, hands it
 * to PdRiskSelOne and sends a procedure event.
 */
using UnityEngine.UI;
using System.Linq.Expressions;
using UnityEngine;
using QFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using DG.Tweening;

namespace QFramework.Example
{
    /// <summary>
    /// View half of the card; BindVm expects a VmItemExporeCard, because the `as` cast gives null
    /// for any other view model type.
    /// </summary>
    public class UiItemExporeCard : UIElement
    {
        [SerializeField]
        public Button BtnOpen;
        [SerializeField]
        public Text TxtRewardCoinNum;
        [SerializeField]
        public Text TxtRewardDiamondNum;
        [SerializeField]
        public Text TxtRewardProsperityNum;
        [SerializeField]
        public Transform TranCoin;
        [SerializeField]
        public Transform TranDiamond;
        [SerializeField]
        public Transform TranProsperity;
        [SerializeField]
        public Transform TranBomb;
        [SerializeField]
        public GameObject GoIconBomb;
        [SerializeField]
        public GameObject GoIconCoin;
        [SerializeField]
        public GameObject GoIconDiamond;
        [SerializeField]
        public GameObject GoIconProsperity;

        [SerializeField]
        public GameObject GoBg;

        private void Awake()
        {
        }


        /// <summary>
        /// Created in BindVm and kept in a field, so the bindings stay tied to this view rather
        /// than to a local variable.
        /// </summary>
        BindingSet<UiItemExporeCard, VmItemExporeCard> bindingSet;

        protected override void OnBeforeDestroy()
        {
        }
        public override string ComponentName { get { return "UiItemExporeCard"; } }
        /// <summary>
        /// All bindings are declared first and Build is called once at the end, after every Bind
        /// call.
        /// </summary>
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet = this.CreateBindingSet<UiItemExporeCard, VmItemExporeCard>(viewmode as VmItemExporeCard);
            // The root's active state follows GoCard, so hiding the card hides every child bound
            // below it as well.
            bindingSet.Bind(gameObject).For(v => v.activeSelf).To(vm => vm.GoCard.Value);

            // Each reward has two switches, the group transform and the icon; SetItem only toggles
            // the group flags, and the icon flags keep their default of true.
            bindingSet.Bind(TranCoin.gameObject).For(v => v.activeSelf).To(vm => vm.GoCoin.Value);
            bindingSet.Bind(GoIconCoin).For(v => v.activeSelf).To(vm => vm.GoCoinIcon.Value);
            bindingSet.Bind(TxtRewardCoinNum).For(v => v.text).To(vm => vm.TxtRewardCoinNum.Value);

            bindingSet.Bind(TranDiamond.gameObject).For(v => v.activeSelf).To(vm => vm.GoDiamond.Value);
            bindingSet.Bind(GoIconDiamond).For(v => v.activeSelf).To(vm => vm.GoDiamondIcon.Value);
            bindingSet.Bind(TxtRewardDiamondNum).For(v => v.text).To(vm => vm.TxtRewardDiamondNum.Value);

            bindingSet.Bind(TranProsperity.gameObject).For(v => v.activeSelf).To(vm => vm.GoProsperity.Value);
            bindingSet.Bind(GoIconProsperity).For(v => v.activeSelf).To(vm => vm.GoProsperityIcon.Value);
            bindingSet.Bind(TxtRewardProsperityNum).For(v => v.text).To(vm => vm.TxtRewardProsperityNum.Value);

            bindingSet.Bind(TranBomb.gameObject).For(v => v.activeSelf).To(vm => vm.GoBomb.Value);
            bindingSet.Bind(GoIconBomb).For(v => v.activeSelf).To(vm => vm.GoBombIcon.Value);

            //背面
            bindingSet.Bind(GoBg.gameObject).For(v => v.activeSelf).To(vm => vm.GoBg.Value);

            // The card's facing comes from the view model, and SetItem fills mVec3Rol from the
            // item's Vec3.
            bindingSet.Bind(transform).For(v => v.eulerAngles).To(vm => vm.mVec3Rol.Value);
            // OneWayToSource reverses the flow: the transform's position is copied into mVec3Pos,
            // and SetItem then stores it in the item's Vec3Pos.
            bindingSet.Bind(transform).For(v => v.position).To(vm => vm.mVec3Pos.Value).OneWayToSource();


            // The click goes to the view model's OnBtn, which runs the DelOnBtn handler set in the
            // VmItemExporeCard constructor.
            bindingSet.Bind(BtnOpen).For(v => v.onClick).To(vm => vm.BtnOpen.OnBtn);
            // Interactable is set by SetItem from the item's CanTouch.
            bindingSet.Bind(BtnOpen).For(v => v.interactable).To(vm => vm.BtnOpen.Interactable.Value);
            bindingSet.Build();
        }
    }
    /// <summary>
    /// Holds one flag or string per bound element; the defaults show the back and the card with all
    /// reward groups hidden until SetItem runs.
    /// </summary>
    public class VmItemExporeCard : VmBase
    {
        public VmBool GoCoin = new VmBool(false);
        public VmBool GoCoinIcon = new VmBool(true);
        public VmString TxtRewardCoinNum = new VmString();

        public VmBool GoDiamond = new VmBool(false);
        public VmBool GoDiamondIcon = new VmBool(true);
        public VmString TxtRewardDiamondNum = new VmString();

        public VmBool GoProsperity = new VmBool(false);
        public VmBool GoProsperityIcon = new VmBool(true);
        public VmString TxtRewardProsperityNum = new VmString();
        public VmBool GoBomb = new VmBool(false);
        public VmBool GoBombIcon = new VmBool(true);

        /// <summary>
        /// Static, so a single value is shared by every card instance.
        /// </summary>
        public static float Speed = 3;
        public VmBool GoBg = new VmBool(true);
        public VmBool GoCard = new VmBool(true);

        public VmVec3 mVec3Rol = new VmVec3();
        public VmVec3 mVec3Pos = new VmVec3();
        public VmBtn BtnOpen = new VmBtn();
        public VmItemExporeCard()
        {
            // The handler reads mItem, so the item must be set through SetItem before the button
            // is clicked.
            BtnOpen.DelOnBtn = () =>
            {
                // Runs before the step check, so it takes effect even when the click is then
                // ignored.
                BtnOpen.SetEnable(true);
                var mitem = mItem as ItemExlpore;
                // Only a face-down card at step 0 reacts; clicking a card that is already opening
                // or opened returns here.
                if (mitem.Step > 0)
                    return;
                // While a card is being opened, the draw view's back button is hidden and its
                // reward button is disabled.
                VmCenter.GetVm<VmExlporeDrawView>().ShowBtnBack.Value = false;
                VmCenter.GetVm<VmExlporeDrawView>().BtnGetReward.SetEnable(false);
                // Step is set to 1 before the event is sent, so a second click during the
                // procedure is stopped by the check above.
                mitem.Step = 1;
                // The card and its view model are handed over through static fields on
                // PdRiskSelOne, so they are set before the event that switches procedure.
                PdRiskSelOne.mItemSel = mitem;
                PdRiskSelOne.mVmItemSel = this;
                TypeEventSystem.Send(new EventProcedure { Procedure = typeof(PdRiskSelOne) });
            };
        }
        /// <summary>
        /// val must be an ItemExlpore; the fields below are read without a null check.
        /// </summary>
        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            var mitem = val as ItemExlpore;

            // Copies the position reported by the view into the item, in the opposite direction to
            // the rotation line below.
            mitem.Vec3Pos = mVec3Pos.Value;
            mVec3Rol.Value = mitem.Vec3;
            BtnOpen.Interactable.Value = mitem.CanTouch;

            // This first switch fills only the amount texts; visibility is decided per step
            // further down. A bomb or any other type leaves the texts unchanged.
            switch (mitem.type)
            {
                case "coin":
                    // Coin amounts pass through DataMng.CoinRate before display, while diamonds
                    // and prosperity print the raw number, for example 5 becomes "x5".
                    TxtRewardCoinNum.Value = "x"+DataMng.Instance.CoinRate(mitem.number);
                    break;
                case "diamond":
                    TxtRewardDiamondNum.Value = $"x{mitem.number}";
                    break;
                case "prosperity":
                    TxtRewardProsperityNum.Value = $"x{mitem.number}";
                    break;
            }
            // Step 0 is face down: every reward group is hidden and only the back is shown.
            if (0 == mitem.Step)
            {
                GoCoin.Value = false;
                GoDiamond.Value = false;
                GoProsperity.Value = false;
                GoBomb.Value = false;

                GoBg.Value = true;
            }
            else if (1 == mitem.Step)
            {
                // C# % keeps the sign of y, so y = -180 gives -180 and hides the back, y = 540
                // gives 180 and keeps it, and y = -450 gives -90, which is not below -90, so the
                // back stays.
                float rot = mVec3Rol.Value.y % 360;
                if (rot < -90 && rot > -270)
                {
                    GoBg.Value = false;
                    // Returning here leaves the reward group flags as they were, so only the back
                    // visibility changes while the card is turned away.
                    return;
                }
                GoBg.Value = true;

                // At step 1, a type other than the four cases leaves the group flags unchanged.
                switch (mitem.type)
                {
                    case "coin":
                        GoCoin.Value = true;
                        TxtRewardCoinNum.Value = "x" + DataMng.Instance.CoinRate(mitem.number);
                        GoDiamond.Value = false;
                        GoProsperity.Value = false;
                        GoBomb.Value = false;
                        break;
                    case "diamond":
                        GoDiamond.Value = true;
                        TxtRewardDiamondNum.Value = $"x{mitem.number}";
                        GoCoin.Value = false;
                        GoProsperity.Value = false;
                        GoBomb.Value = false;
                        break;
                    case "prosperity":
                        GoProsperity.Value = true;
                        TxtRewardProsperityNum.Value = $"x{mitem.number}";
                        GoCoin.Value = false;
                        GoDiamond.Value = false;
                        GoBomb.Value = false;
                        break;
                    case "bomb":
                        GoBomb.Value = true;
                        GoProsperity.Value = false;
                        GoCoin.Value = false;
                        GoDiamond.Value = false;
                        break;
                }
            }
            // A plain if rather than else if, but Step cannot be both 1 and 2, so only one branch
            // runs; step 2 is fully revealed, with the back hidden for every known type.
            if (2 == mitem.Step)
            {
                switch (mitem.type)
                {
                    case "coin":
                        GoCoin.Value = true;
                        TxtRewardCoinNum.Value = "x" + DataMng.Instance.CoinRate(mitem.number);
                        GoDiamond.Value = false;
                        GoProsperity.Value = false;
                        GoBomb.Value = false;
                        GoBg.Value = false;
                        break;
                    case "diamond":
                        GoDiamond.Value = true;
                        TxtRewardDiamondNum.Value = $"x{mitem.number}";
                        GoCoin.Value = false;
                        GoProsperity.Value = false;
                        GoBomb.Value = false;
                        GoBg.Value = false;
                        break;
                    case "prosperity":
                        GoProsperity.Value = true;
                        TxtRewardProsperityNum.Value = $"x{mitem.number}";
                        GoCoin.Value = false;
                        GoDiamond.Value = false;
                        GoBomb.Value = false;
                        GoBg.Value = false;
                        break;
                    case "bomb":
                        GoBomb.Value = true;
                        GoProsperity.Value = false;
                        GoCoin.Value = false;
                        GoDiamond.Value = false;
                        GoBg.Value = false;
                        break;
                    // An unknown type at step 2 falls back to showing the back with every reward
                    // group hidden.
                    default:
                        GoBg.Value = true;
                        GoBomb.Value = false;
                        GoProsperity.Value = false;
                        GoCoin.Value = false;
                        GoDiamond.Value = false;
                        break;
                }
            }
        }
    }
}
