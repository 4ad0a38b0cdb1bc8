/*
 * Fills one tribute log row with the nickname, total earnings followed by a 元 suffix, the avatar
 * and, when present, the invite code. The view model is empty, and BindVm only calls the base.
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
    public class VmItemFriTributeLog : VmBase
    {
    }
    public class UiItemFriTributeLog : UIElement
    {

        [SerializeField]
        public AsyncSpriteLoader Icon;

        [SerializeField]
        public Text TxtName;

        [SerializeField]
        public Text TxtLevel;
        [SerializeField]
        public Text TxtId;


        private void Awake()
        {
        }


        protected override void OnBeforeDestroy()
        {
        }
        public override string ComponentName { get { return "UiItemUiFriendMyInvite"; } }
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
        }

        public override void SetItemData(ItemBase itemData, int itemIndex)
        {
            base.SetItemData(itemData, itemIndex);
            var tribute = itemData as ItemFriTributeLog;
            if (tribute != null)
            {
                TxtName.text = tribute.user_nickname;
                // The earnings are printed as-is, followed by 元, so 12.5 becomes "12.5元".
                TxtLevel.text = $"{tribute.total_earning}元";
                Icon.SpriteName = tribute.head_img;
                // TxtId is optional: when it is not assigned on the prefab, the ID line is skipped
                // instead of throwing.
                if (TxtId != null)
                {
                    TxtId.text = "ID:" + tribute.invite_code;
                }
            }
        }
    }
}
