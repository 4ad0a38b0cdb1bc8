/*
 * Drives one prosperity task row through three states: finished, startable, and running or
 * claimable. VmItemProsperous.SetItem picks the state from the item's counts and from two shared
 * DataMng.mUserData fields: CurProsperousTitle, the single running task, and TimeProsperous, its
 * elapsed count. The binding set mirrors the view model's values onto the view. Setting MyTimer
 * above zero makes the view call UpdateTiemr once a second, which raises mDelTime, bound to
 * mDelUpdataTips. That method advances TimeProsperous and redraws the countdown until the count
 * passes space_time, then stops the timer and re-runs SetItem so the claim button appears.
 */
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace QFramework.Example
{
    public class UiItemProsperous : UIElement
    {
        private BindingSet<UiItemProsperous, VmItemProsperous> bindingSet;
        public AsyncSpriteLoader Icon;
        public Text TxtType;
        public Image Bar;
        public Button BtnCD;
        public Button BtnGet;
        public Text TxtCD;
        public Text AddNum;
        public Image IconMainten;
        /// <summary>
        /// Raised once per timer tick. The binding in BindVm connects it to the view model's
        /// mDelUpdataTips.
        /// </summary>
        public UnityEvent mDelTime;

        public override string ComponentName
        {
            get { return "UiItemProsperous"; }
        }

        public override void BindVm(VmBase viewmode)
        {
            base.BindVm(viewmode);
            bindingSet =
                this.CreateBindingSet<UiItemProsperous, VmItemProsperous>(viewmode as VmItemProsperous);
            bindingSet.Bind(TxtType).For(v => v.text).To(vm => vm.TxtType.Value);
            bindingSet.Bind(AddNum).For(v => v.text).To(vm => vm.AddNum.Value);
            bindingSet.Bind(TxtCD).For(v => v.text).To(vm => vm.TxtCD.Value);
            bindingSet.Bind(Icon).For(v => v.SpriteName).To(vm => vm.Icon.Value);
            bindingSet.Bind(Bar).For(v => v.fillAmount).To(vm => vm.Bar.Value);

            // Each button gets three bindings: visibility through its GameObject's activeSelf, its
            // interactable state, and its click routed to VmBtn.OnBtn.
            bindingSet.Bind(BtnCD.gameObject).For(v => v.activeSelf).To(vm => vm.GoBtnCD.Value);
            bindingSet.Bind(BtnCD).For(v => v.interactable).To(vm => vm.BtnCD.Interactable.Value);
            bindingSet.Bind(BtnCD).For(v => v.onClick).To(vm => vm.BtnCD.OnBtn);

            bindingSet.Bind(IconMainten.gameObject).For(v => v.activeSelf).To(vm => vm.IsMainten.Value);

            bindingSet.Bind(BtnGet.gameObject).For(v => v.activeSelf).To(vm => vm.GoBtnGet.Value);
            bindingSet.Bind(BtnGet).For(v => v.interactable).To(vm => vm.BtnGet.Interactable.Value);
            bindingSet.Bind(BtnGet).For(v => v.onClick).To(vm => vm.BtnGet.OnBtn);

            bindingSet.Bind(this).For(v => v.MyTimer).To(vm => vm.MyTimer.Value);

            // Binds the UnityEvent to the view model method, so every tick calls mDelUpdataTips.
            bindingSet.Bind(this).For(v => v.mDelTime).To(vm => vm.mDelUpdataTips).TwoWay();
            bindingSet.Build();
        }

        /// <summary>
        /// The getter always returns 0, so the binding only drives the setter, which starts or
        /// stops a one-second repeating call.
        /// </summary>
        public float MyTimer
        {
            get { return 0; }
            set
            {
                if (value > 0)
                {
                    // The IsInvoking check keeps repeated positive values from stacking extra
                    // repeats, which would make the countdown tick more than once a second.
                    if (IsInvoking("UpdateTiemr") == false)
                        InvokeRepeating("UpdateTiemr", 0, 1);
                }
                else
                {
                    // Zero or negative values cancel the repeating call.
                    CancelInvoke("UpdateTiemr");
                }
            }
        }

        protected void UpdateTiemr()
        {
            mDelTime.Invoke();
        }
    }
    public class VmItemProsperous : VmBase
    {
        public VmString Icon = new VmString();
        public VmString TxtType = new VmString();
        public VmFloat Bar = new VmFloat();
        public VmString TxtCD = new VmString();
        public VmString AddNum = new VmString();
        public VmBtn BtnCD = new VmBtn();
        public VmBtn BtnGet = new VmBtn();
        public VmBool GoBtnCD = new VmBool();
        public VmBool IsMainten = new VmBool();
        public VmBool GoBtnGet = new VmBool();
        public VmFloat MyTimer = new VmFloat();

        public override void SetItem(ItemBase val)
        {
            base.SetItem(val);
            var item = val as ItemProsperous;
            Icon.Value = item.thumb;
            TxtType.Value = item.title;
            AddNum.Value = string.Format("+{0}", item.reward);
            // The task counts as finished once finish_num reaches task_num, for example 3 of 3.
            // Both buttons are disabled, and the CD button stays visible showing the finished
            // label.
            if (item.task_num <= item.finish_num)
            {
                TxtCD.Value = "已维护";
                IsMainten.Value = true;
                GoBtnCD.Value = true;
                GoBtnGet.Value = false;
                BtnCD.SetEnable(false);
                BtnGet.SetEnable(false);
            }
            else
            {
                if (item.title != DataMng.mUserData.CurProsperousTitle)
                {
                    TxtCD.Value = "去完成";
                    IsMainten.Value = false;
                    GoBtnCD.Value = true;
                    BtnCD.SetEnable(true);
                    GoBtnGet.Value = false;
                    BtnGet.SetEnable(false);
                    BtnCD.DelOnBtn = () =>
                    {
                        // Only one task may run at a time. A non-empty CurProsperousTitle blocks
                        // the start with a toast and re-enables the button.
                        if (DataMng.mUserData.CurProsperousTitle.IsNotNullAndEmpty())
                        {
                            Singleton<UiCenter>.Instance.ShowToast("请等待" + DataMng.mUserData.CurProsperousTitle + "完成");
                            BtnCD.SetEnable(true);
                        }
                        else
                        {
                            // Claims the shared slot for this task, resets the elapsed count and
                            // starts the timer. SecAfterGo is multiplied by 1000 for AddSchedule,
                            // so 5 becomes 5000, before the ad is shown.
                            DataMng.mUserData.CurProsperousTitle = item.title;
                            DataMng.mUserData.TimeProsperous = 0;
                            BtnCD.SetEnable(false);
                            MyTimer.Value = 1;
                            TimeUtil.Instance.AddSchedule(() =>
                            {
                                Singleton<AdsMgr>.Instance.ShowMustClose(SystemFunction.Box);
                            }, DataMng.mGlobalParams.data.SecAfterGo * 1000L);
                        }
                    };
                }
                else
                {
                    // This row is the running task. While the elapsed count is below space_time it
                    // keeps counting with both buttons off, and it clears the red point both in
                    // VmNewGameMain and in local storage under the user-id key.
                    if (DataMng.mUserData.TimeProsperous < item.space_time)
                    {
                        VmCenter.GetVm<VmNewGameMain>().ShowRedPoint.Value = false;
                        DataMng.Instance.SetLocalVal(DataMng.UserID + "IsShowRedPoint", "0");
                        MyTimer.Value = 1;
                        GoBtnCD.Value = true;
                        IsMainten.Value = false;
                        BtnCD.SetEnable(false);
                        GoBtnGet.Value = false;
                        BtnGet.SetEnable(false);
                    }
                    else if (DataMng.mUserData.TimeProsperous >= item.space_time)
                    {
                        GoBtnCD.Value = false;
                        BtnCD.SetEnable(false);
                        GoBtnGet.Value = true;
                        BtnGet.SetEnable(true);
                        BtnGet.DelOnBtn = () =>
                        {
                            // The reward is applied only in the ad callback. The callback frees
                            // the running slot and sets TimeProsperous to int.MaxValue, which
                            // keeps every later comparison with space_time past due until a new
                            // task resets it to 0.
                            Singleton<AdsMgr>.Instance.ShowAdsForReward(item.ads_id, (string id) =>
                            {
                                DataMng.mUserData.CurProsperousTitle = "";
                                DataMng.mUserData.TimeProsperous = int.MaxValue;
                                DataMng.Instance.SetLocalVal(DataMng.UserID + "IsShowRedPoint", "0");
                                VmCenter.GetVm<VmNewGameMain>().ShowRedPoint.Value = false;
                                VmCenter.GetVm<VmProsperousAddSuccedTip>().ShowProsperousAddSuccedTip(item.reward);

                                // Increments finish_num on the first cached entry whose id
                                // matches, then pushes the updated list to VmProsperousAdd.
                                for (var i = 0; i < DataMng.mProsperous.data.Count; i++)
                                {
                                    if (DataMng.mProsperous.data[i].id == item.id)
                                    {
                                        DataMng.mProsperous.data[i].finish_num++;
                                        break;
                                    }
                                }

                                VmCenter.GetVm<VmProsperousAdd>().UpdateVm(DataMng.mProsperous);
                                Singleton<UiCenter>.Instance.ProsperousAddSuccedTip(BtnGet, this.mItem as ItemProsperous,
                                    id);
                            }, BtnGet, null);
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Called once per tick. While the elapsed count is at most space_time, it shows the
        /// remaining span and adds one: with space_time 60 and elapsed 58 it shows the span for 2
        /// and stores 59. Once past space_time, it sets the red point, stops the timer and re-runs
        /// SetItem, which then takes the claim branch.
        /// </summary>
        public void mDelUpdataTips()
        {
            var item = this.mItem as ItemProsperous;
            // Using <= means the tick where elapsed equals space_time still shows a zero remaining
            // span and moves elapsed to space_time + 1; the next tick ends the countdown.
            if (DataMng.mUserData.TimeProsperous <= item.space_time)
            {
                TxtCD.Value = CLMath.GetSpanTime((item.space_time - DataMng.mUserData.TimeProsperous));
                DataMng.mUserData.TimeProsperous += 1;
            }
            else
            {
                VmCenter.GetVm<VmNewGameMain>().ShowRedPoint.Value = true;
                DataMng.Instance.SetLocalVal(DataMng.UserID + "IsShowRedPoint", "1");
                MyTimer.Value = 0;
                SetItem(item);
            }
        }
    }
}
