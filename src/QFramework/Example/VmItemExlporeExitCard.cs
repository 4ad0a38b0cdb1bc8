/*
 * View model for a card in the exploration exit screen. It turns on exactly one reward group for
 * coin, diamond or prosperity and fills that group's amount text. The other reward groups are
 * switched off.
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
    /// All three group flags start false, so nothing is shown until SetItem sees a known type.
    /// </summary>
    public class VmItemExlporeExitCard : VmBase
    {
        public VmString TxtRewardCoinNum = new VmString();
        public VmString TxtRewardDiamondNum = new VmString();
        public VmString TxtRewardProsperityNum = new VmString();
        public VmBool GoCoin = new VmBool(false);
        public VmBool GoDiamond = new VmBool(false);
        public VmBool GoProsperity = new VmBool(false);
        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            // val must be an ItemExlporeExit; there is no null check before type is read.
            ItemExlporeExit exit = val as ItemExlporeExit;
            // Any other type, such as a bomb, matches no case and leaves the flags and texts
            // unchanged.
            switch (exit.type)
            {
                case "coin":
                    GoCoin.Value = true;
                    GoDiamond.Value = false;
                    GoProsperity.Value = false;
                    // Coin amounts pass through DataMng.CoinRate before display, while the other
                    // two types show the raw number, for example "x5".
                    TxtRewardCoinNum.Value = "x"+DataMng.Instance.CoinRate(exit.number);
                    break;
                case "diamond":
                    GoCoin.Value = false;
                    GoDiamond.Value = true;
                    GoProsperity.Value = false;
                    TxtRewardDiamondNum.Value = $"x{exit.number}";
                    break;
                case "prosperity":
                    GoCoin.Value = false;
                    GoDiamond.Value = false;
                    GoProsperity.Value = true;
                    TxtRewardProsperityNum.Value = $"x{exit.number}";
                    break;
            }
        }
    }
}
