/*
 * Friend tribute ranking row. The view shows a medal for the first three positions, the 1-based
 * rank, the name, an amount and the avatar. The view model computes similar strings from the base
 * index, but BindVm creates no bindings, so the view writes its texts directly.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq.Expressions;
using CL;
using UnityEngine;
using QFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
    public class VmItemFriendShipRank : VmBase
    {
        public VmString IconSprite   = new VmString();
        public VmString TxtTotalNum  = new VmString();
        public VmString TxtName  = new VmString();
        public VmString TxtIndex  = new VmString();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            // val must be an ItemFriendTributeRank; there is no null check before the fields are
            // read.
            var rank = val as ItemFriendTributeRank;
            IconSprite.Value = rank.head_img;
            TxtName.Value = rank.user_nickname;
            TxtTotalNum.Value = $"{rank.tribute_total}元";
            // index comes from the base class and is zero-based, so the first row shows "1".
            TxtIndex.Value = $"{index+1}";
        }
    }
    public class UiItemFriendShipRank : UIElement
    {
        BindingSet<UiItemFriendShipRank, VmItemFriendShipRank> bindingSet;

        [SerializeField]
        public AsyncSpriteLoader Icon;

        [SerializeField]
        public Text TxtTotalNum;

        [SerializeField]
        public Text TxtName;

        [SerializeField]
        public Text TxtIndex;
        [SerializeField]
        public Image ImgRank;
        /// <summary>
        /// Medal sprites indexed by rank position; the list needs at least three entries, because
        /// indices 0 to 2 are read from it.
        /// </summary>
        public List<Sprite> sprites = new List<Sprite>();

        private void Awake()
        {
        }


        protected override void OnBeforeDestroy()
        {
        }
        public override string ComponentName { get { return "UiItemFriendShipRank"; } }
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
        }

        public override void SetItemData(ItemBase itemData, int itemIndex)
        {
            base.SetItemData(itemData, itemIndex);
            var tribute  = itemData as ItemFriendTributeRank;
            if (tribute != null)
            {
                // Positions 0, 1 and 2 show the matching medal sprite, so itemIndex 0 uses
                // sprites[0]. From index 3 onward the medal image is hidden.
                if (itemIndex >= 0 && itemIndex <= 2)
                {
                    ImgRank.gameObject.SetActive(true);
                    ImgRank.sprite = sprites[itemIndex];
                }
                else
                {
                    ImgRank.gameObject.SetActive(false);
                }

                // The displayed rank is one-based, so itemIndex 4 shows "5".
                TxtIndex.text = $"{itemIndex + 1}";
                TxtName.text = tribute.user_nickname;
                // A friend_coin of zero or more is shown as a bare count. A negative value falls
                // back to tribute_total with a 元 suffix, so friend_coin -1 with a total of 8 shows
                // "8元".
                if (tribute.friend_coin >= 0)
                {
                    TxtTotalNum.text = $"{ tribute.friend_coin}";
                }
                else
                {
                    TxtTotalNum.text = $"{ tribute.tribute_total}元" ;
                }
                Icon.SpriteName = tribute.head_img;
            }
        }
    }
}
