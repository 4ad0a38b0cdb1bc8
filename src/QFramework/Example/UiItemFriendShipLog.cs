/*
 * Daily tribute row. The view model formats the day and earnings, but BindVm binds nothing, so
 * SetItemData writes the texts itself. It also wires the button to open the friendship log view
 * for that day.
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
    public class VmItemFriendShipLog : VmBase
    {
        public VmString TxtTime   = new VmString();
        public VmString TxtNum  = new VmString();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
           // val must be an ItemFriendTributeLog; there is no null check before the fields are
           // read.
           ItemFriendTributeLog shipLog = val as ItemFriendTributeLog;
            // The view model keeps the day in its raw form, unlike the slash-separated form the
            // view builds below.
            TxtTime.Value = $"{ shipLog.day}";
            TxtNum.Value =$"{ shipLog.earnings}元";
        }
    }
    public class UiItemFriendShipLog : UIElement
    {
        BindingSet<UiItemFriendShipLog, VmItemFriendShipLog> bindingSet;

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
        public override string ComponentName { get { return "UiItemFriendShipLog"; } }
        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
        }

        public override void SetItemData(ItemBase itemData, int itemIndex)
        {
            base.SetItemData(itemData, itemIndex);
            var details  = itemData as ItemFriendTributeLog;
            // day is sliced as yyyyMMdd, so 12345678 becomes "1234/56/78"; it needs at least eight
            // characters, or Substring throws.
            string strDate =  details.day.ToString();
            TxtTime.text = strDate.Substring(0, 4) + "/" + strDate.Substring(4, 2) + "/" + strDate.Substring(6, 2);
            TxtNum.text =$"{ details.earnings}元" ;

            // Clears earlier listeners so a reused row calls only the handler for its current
            // item.
            BtnDateLog.onClick.RemoveAllListeners();
            BtnDateLog.onClick.AddListener(()=>
            {
                Debug.Log($"{details.day}");
                // The date and type 3 are written to the shared VmFriendShipLog first, then the
                // log view is shown and UpdateVm refreshes it, so the refresh sees the new filter
                // values.
                var model = VmCenter.GetVm<VmFriendShipLog>();
                model.TxtTip.Value = strDate;
                model.type.Value = 3;
                UiCenter.Instance.ShowFriTributeLog(3);
                model.UpdateVm();


            });
        }
    }
}
