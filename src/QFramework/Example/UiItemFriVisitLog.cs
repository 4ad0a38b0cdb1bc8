/*
 * Fills one row of a friend visit log straight from its data item, with no data binding: it
 * formats the visit time and sets the avatar, name and coin texts. It also wires an add button
 * that opens the add-friend popup for this visitor. The button is hidden when the visitor's invite
 * code already appears in the cached friend list.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine.UI;


namespace QFramework.Example
{
    public class UiItemFriVisitLog : UIElement
    {
        public AsyncSpriteLoader HeadIcon;
        public Text TxtUserName;
        public Text TxtCoinNum;
        public Text TxtDate;
        public Button BtnAdd;

        private BindingSet<UiItemFriTributeLog, VmFriVisitLog> bsFriVisitLog;

        private void Awake()
        {
        }

        protected override void OnBeforeDestroy()
        {
        }

        public override string ComponentName
        {
            get { return "UiItemFriendShipLog"; }
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
        }

        public override void SetItemData(ItemBase itemData, int itemIndex)
        {
            base.SetItemData(itemData, itemIndex);
            var details = itemData as ItemFriVisitLog;
            TxtDate.text = CLMath.LongDateTimeToDateTimeString(details.create_time, "yyyy-MM-dd HH:mm");
            HeadIcon.SpriteName = details.head_img;
            TxtUserName.text = details.user_nickname;
            TxtCoinNum.text = details.change_fcoin;
            // The button is shown first because rows are reused, so a row that hid it for an
            // earlier friend must show it again; the loop below may hide it.
            BtnAdd.gameObject.SetActive(true);
            // A recycled row drops the listener of its earlier entry before taking the new one.
            BtnAdd.onClick.RemoveAllListeners();
            // The closure captures this entry's details, so a click opens the popup through
            // BlackBg.Push and then hands this entry to VmFriAddDelete.
            BtnAdd.onClick.AddListener(() =>
            {
                UnityEngine.Debug.Log("Add Fri id: " + details.invite_code);
                BlackBg.Push<UiFriAddDelete>(UILevel.PopUI, null, UILevel.PopUI);
                VmCenter.GetVm<VmFriAddDelete>().UpdateAddVm(details);
            });
            // This is a linear scan over the friend list. Any invite_code match hides the button,
            // and further matches only repeat that; an empty list leaves the button visible.
            for (var i = 0; i < DataMng.mFriIndex.data.friend_list.Count; i++)
                if (details.invite_code == DataMng.mFriIndex.data.friend_list[i].invite_code)
                    BtnAdd.gameObject.SetActive(false);
        }
    }

    public class VmItemFriVisitLog : VmBase
    {
    }
}
