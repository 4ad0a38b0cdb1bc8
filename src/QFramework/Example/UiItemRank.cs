/*
 * Fills a leaderboard row directly in SetItemData, with no binding. It sets the nickname, a
 * 1-based rank, a medal image for the first three rows, the avatar, and a value whose format
 * depends on the rank type currently chosen in VmRankView. VmItemRank builds the same texts as
 * bindable values, but it reads the rank type from DataMng.mRankInfo and the rank from VmBase's
 * index. UiItemRank.BindVm creates no bindings for them.
 */
using System.Collections.Generic;
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


namespace QFramework.Example
{

    public class UiItemRank : UIElement
    {
        /// <summary>
        /// Indexed by row position for the top three rows, so it needs at least three sprites; row
        /// 0 uses sprites[0].
        /// </summary>
        public List<Sprite> sprites = new List<Sprite>();
        private BindingSet<UiItemRank, VmItemRank> bindingSet;
        public AsyncSpriteLoader Icon;
        public Text TxtIndex;
        public Text TxtName;
        public Text TxtVol;
        public Image ImgRank;

        void Awake()
        {
        }

        protected override void OnBeforeDestroy()
        {
        }

        public override string ComponentName
        {
            get { return "UiItemRank"; }
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
        }

        public override void SetItemData(ItemBase itemData, int itemIndex)
        {
            base.SetItemData(itemData, itemIndex);
            var item = itemData as ItemRank;
            if (item != null)
            {
                TxtName.text = item.user_nickname;
                // itemIndex is zero-based, so row 0 shows "1".
                TxtIndex.text = string.Format("{0}", itemIndex + 1);
                // Rows 0 to 2 get a medal sprite and all other rows hide the image. The else
                // branch matters because rows are reused.
                if (itemIndex >= 0 && itemIndex <= 2)
                {
                    ImgRank.gameObject.SetActive(true);
                    ImgRank.sprite = sprites[itemIndex];
                }
                else
                {
                    ImgRank.gameObject.SetActive(false);
                }

                // Only the All and Primo types set TxtVol; any other type leaves the text the row
                // already had.
                switch ( VmCenter.GetVm<VmRankView>().type.Value)
                {
                    case (int)EmRankType.All:
                        TxtVol.text = DataMng.Instance.Coin2Str(item.prosperity) + "";
                        break;
                    case (int)EmRankType.Primo:
                        // Primo rows show the amount followed by a currency suffix.
                        TxtVol.text = string.Format("{0}元", item.amount);
                        break;
                }

                Icon.SpriteName = item.head_img;
            }
        }
    }

    public class VmItemRank : VmBase
    {
        public VmString IconSprite = new VmString();
        public VmString TxtIndex = new VmString();
        public VmString TxtName = new VmString();
        public VmString TxtVol = new VmString();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            var item = val as ItemRank;
            IconSprite.Value = item.head_img;
            TxtName.Value = item.user_nickname;
            TxtIndex.Value = string.Format("{0}", index + 1);
            switch (DataMng.mRankInfo.data.type)
            {
                case (int)EmRankType.All:
                    TxtVol.Value = DataMng.Instance.Coin2Str(item.prosperity) + "";
                    break;
                case (int)EmRankType.Primo:
                    TxtVol.Value = string.Format("{0}元", item.amount);
                    break;
            }
        }
    }
}
