/*
 * Turns an ItemSignIn reward entry, together with the player's current sign-in day count from
 * DataMng, into display values for one sign-in row. It also wires the row's accept button to send
 * a claim request through UiCenter.
 */
using UnityEngine;

namespace QFramework.Example
{
    public class VmItemSignin : VmBase
    {
        public VmString TxtSigntask = new VmString();
        public VmString TxtMoney = new VmString();
        public VmString TxtProgress = new VmString();
        public VmFloat ProgressFloat = new VmFloat();
        public VmBool ShowInState = new VmBool();
        public VmBool ShowAcceptBtn = new VmBool();
        public VmBool ShowProgress = new VmBool();
        public VmBool IsAccepted = new VmBool();
        public VmBtn BtnAccept = new VmBtn();


        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);

            
            ItemSignIn item = val as ItemSignIn;


            TxtSigntask.Value = $"连续签到{item.days}天";
            TxtMoney.Value = $"{item.money}元";
            TxtProgress.Value = $"{MonoSingleton<DataMng>.Instance.mInfoSignin.data.days}/{item.days}";

            // The progress bar and the accept button are complementary: 3 days against a 7-day
            // reward shows the bar, while 7 or more days shows the button.
            ShowAcceptBtn.Value = MonoSingleton<DataMng>.Instance.mInfoSignin.data.days >= item.days;
            ShowProgress.Value = MonoSingleton<DataMng>.Instance.mInfoSignin.data.days < item.days;

            // Float division avoids integer truncation, so 3 of 7 days gives about 0.43. A zero
            // item.days gives infinity or NaN rather than an exception.
            ProgressFloat.Value = (float)MonoSingleton<DataMng>.Instance.mInfoSignin.data.days / (float)item.days;
            ShowInState.Value = item.status == 0;

            // A reward with status 1 shows the button even before its day count is reached.
            // ShowInState is then false, so the next line leaves the button non-interactable.
            if (item.status == 1 && MonoSingleton<DataMng>.Instance.mInfoSignin.data.days < item.days)
            {
                ShowAcceptBtn.Value = true;
                ShowProgress.Value = false;
                BtnAccept.Interactable.Value = false;
            }
            BtnAccept.Interactable.Value = ShowAcceptBtn.Value && ShowInState.Value;

            BtnAccept.DelOnBtn =
                () =>
                {
                    Debug.Log("签到领奖");
                    // Disables the button before the request is sent, then hands the button itself
                    // to ReqSigninRec.
                    BtnAccept.Interactable.Value = false;
                    QFramework.Singleton<UiCenter>.Instance.ReqSigninRec(item.id, BtnAccept);


                };
            


        }


    }
}
