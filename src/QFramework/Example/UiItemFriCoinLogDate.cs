/*
 * Date row of the friend-coin log. The view model declares two strings, but its SetItem only calls
 * the base, and BindVm creates no bindings. The view fills its texts and button directly in
 * SetItemData instead.
 */
using UnityEngine.UI;
using System.Linq.Expressions;
using UnityEngine;
using QFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;

namespace QFramework.Example
{
    public class VmItemFriCoinLogDate : VmBase
    {
        public VmString TxtTime   = new VmString();
        public VmString TxtNum  = new VmString();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
           
        }
    }
    public class UiItemFriCoinLogDate : UIElement
    {
        BindingSet<UiItemFriCoinLogDate, VmItemFriCoinLogDate> bsItemFriCoinDate;

        [SerializeField]
        public Text TxtTime;

        [SerializeField]
        public Text TxtNum;
        [SerializeField]
        public Button BtnDateLog;

        private void Awake()
        {
        }


        protected override void OnBeforeDestroy()
        {
        }
        public override string ComponentName { get { return "UiItemFriCoinLogDate"; } }
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
        }

        public override void SetItemData(ItemBase itemData, int itemIndex)
        {
            base.SetItemData(itemData, itemIndex);
            var details  = itemData as ItemFriCoinLogDate;
            // days is read as an eight-digit yyyyMMdd value and sliced, so 12345678 becomes
            // "1234/56/78". Fewer than eight digits makes Substring throw, and a non-matching item
            // makes details null and throws here.
            string strDate =  details.days.ToString();
            TxtTime.text = strDate.Substring(0, 4) + "/" + strDate.Substring(4, 2) + "/" + strDate.Substring(6, 2);
            // A null coin value shows as empty text.
            TxtNum.text =  details.coin??"";

            // Existing listeners are cleared before adding one, so repeated SetItemData calls on
            // the same row do not stack click handlers.
            BtnDateLog.onClick.RemoveAllListeners();
            BtnDateLog.onClick.AddListener(()=>
            {
                // The click only logs the raw date string.
                Debug.Log(strDate);
            });
        }
    }
}
