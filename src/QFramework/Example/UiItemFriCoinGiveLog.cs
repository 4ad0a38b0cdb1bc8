/*
 * Fills one friend-coin gift log row with the other user's avatar, nickname, invite code and date.
 * It also shows the signed coin change and a kind label, both chosen by the sign of that change.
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
    public class UiItemFriCoinGiveLog : UIElement
    {
        [SerializeField]
        public AsyncSpriteLoader Icon;

        [SerializeField]
        public Text TxtName;
        [SerializeField]
        public Text TxtId;

        [SerializeField]
        public Text TxtDate;
        [SerializeField]
        public Text TxtKind;
        [SerializeField]
        public Text TxtLevel;

        private void Awake()
        {
        }


        protected override void OnBeforeDestroy()
        {
        }
        public override string ComponentName { get { return "UiItemFriCoinGiveLog"; } }
        public override void SetItemData(ItemBase itemData, int itemIndex)
        {
            base.SetItemData(itemData, itemIndex);
            var details  = itemData as ItemFriCoinGiveLog;
            if (details != null)
            {
                // The avatar is loaded by name through the AsyncSpriteLoader's SpriteName.
                Icon.SpriteName = details.head_img ;
                TxtName.text = details.user_nickname;
                TxtId.text = "ID:" + details.invite_code;
                TxtDate.text = CLMath.LongDateTimeToDateTimeString(details.create_time,"yyyy-MM-dd HH:mm");
                // change_fcoin is parsed as a double. A positive value gets a leading plus sign
                // and the first color, so "5" becomes "+5". Zero or a negative value is shown
                // unchanged in the second color. Non-numeric text makes double.Parse throw a
                // FormatException, and null makes it throw an ArgumentNullException.
                TxtLevel.text =double.Parse(details.change_fcoin) >0? "<color=#FF7C7B>+" +details.change_fcoin +"</color>": "<color=#005B9B>" + details.change_fcoin + "</color>";
                // The same sign test picks the kind label: a positive change is a gift received
                // from the other user, and zero or negative is a gift sent to them.
                TxtKind.text = double.Parse(details.change_fcoin) >0?"收到TA的赠送":"赠送给TA";
            }

        }
    }
}
