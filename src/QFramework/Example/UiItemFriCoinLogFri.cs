/*
 * Fills one friend row in the friend-coin log with the nickname, total coins and avatar. An item
 * of any other type is skipped.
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
    public class UiItemFriCoinLogFri : UIElement
    {
        [SerializeField]
        public AsyncSpriteLoader Icon;

        [SerializeField]
        public Text TxtName;

        [SerializeField]
        public Text TxtLevel;

        private void Awake()
        {
        }


        protected override void OnBeforeDestroy()
        {
        }
        public override string ComponentName { get { return "UiItemFriCoinLogFri"; } }
        public override void SetItemData(ItemBase itemData, int itemIndex)
        {
            base.SetItemData(itemData, itemIndex);
            var details  = itemData as ItemFriCoinLogFri;
            if (details != null)
            {
                TxtName.text = details.user_nickname ;
                // A null total shows as empty text rather than null.
                TxtLevel.text =  details.total_coin ?? "";
                // The avatar is loaded by name through the AsyncSpriteLoader's SpriteName.
                Icon.SpriteName = details.head_img;
            }
            
        }
    }
}
