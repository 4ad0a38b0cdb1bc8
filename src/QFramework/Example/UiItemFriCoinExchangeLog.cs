/*
 * Fills one friend-coin exchange log row: create_time is formatted as year-month-day hour:minute,
 * the coin change is wrapped in a rich-text color tag, and the remark is shown as the kind.
 */
using UnityEngine.UI;
using System.Linq.Expressions;
using CL;
using UnityEngine;
using QFramework;

namespace QFramework.Example
{
    public class UiItemFriCoinExchangeLog : UIElement
    {
        [SerializeField]
        public Text TxtKind;

        [SerializeField]
        public Text TxtDate;
        [SerializeField]
        public Text TxtLevel;

        private void Awake()
        {
        }


        protected override void OnBeforeDestroy()
        {
        }
        public override string ComponentName { get { return "UiItemFriCoinExchangeLog"; } }
        public override void SetItemData(ItemBase itemData, int itemIndex)
        {
            base.SetItemData(itemData, itemIndex);
            var details  = itemData as ItemFriCoinExchangeLog;
            // When itemData is not an ItemFriCoinExchangeLog, the three texts keep whatever they
            // showed before.
            if (details != null)
            {
                TxtDate.text = CLMath.LongDateTimeToDateTimeString(details.create_time, "yyyy-MM-dd HH:mm");
                // The change is concatenated as text, with no sign added, inside a fixed color
                // tag.
                TxtLevel.text ="<color=#005B9B>"+ details.change_fcoin + "</color>";
                TxtKind.text = details.remark;
            }

        }
    }
}
