/*
 * View model for one bucket entry. SetItem casts the item to ItemBucket, keeps its bucket_id, and
 * fills the remaining-count and capacity texts. When its toggle turns on, DelOnValueChange
 * broadcasts EventTogVal carrying that ID.
 */
using QFramework;
using QFramework.Example;
using System;
using UnityEngine;

public class VmBucket : VmBase
{
    public VmString TxtNum = new VmString();
    public VmString TxtCapacity = new VmString();
    public VmString TxtPrice = new VmString();
    public VmBtn BtnSell = new VmBtn();
    public VmBtn BtnBuy = new VmBtn();
    public int ID;
    public VmBool IsOn = new VmBool();

    public void DelOnValueChange(bool on)
    {
        Debug.Log("aaa" + on.ToString());
        // Only a switch to on sends the event; turning a toggle off raises nothing.
        if (on)
        {
            TypeEventSystem.Send(new EventTogVal() { Index = ID });
        }

    }

    public VmBucket()
    {
        BtnSell.DelOnBtn = () =>
        {
        };
        BtnBuy.DelOnBtn = () =>
        {
        };
    }


    /// <summary>
    /// Refreshes the three text values; IsOn is not refreshed here.
    /// </summary>
    public override void UpdataAllVm()
    {
        TxtNum.Update();
        TxtCapacity.Update();
        TxtPrice.Update();
    }

    public override void SetItem(ItemBase val)
    {
        base.SetItem(val);
        ItemBucket item = val as ItemBucket;
        ID = item.bucket_id;
        TxtNum.Value = "剩余：" + item.num;
        TxtCapacity.Value = item.capacity + "mL";
    }
}
