/*
 * View model for an invite step. It labels the step's invite count and picks the point text's
 * color by comparing invite_num with today's invite count from DataMng.
 */
using CL;
using QFramework;
using QFramework.Example;
using UnityEngine;

public class VmItemStepInvited : VmBase
{
    public VmString TxtPoint = new VmString();
    public VmString TxtInvited = new VmString();

    public override void SetItem(ItemBase val)
    {
        base.SetItem(val);
        ItemInvite item = val as ItemInvite;
        TxtInvited.Value = string.Format("邀请{0}人", item.invite_num);
        // The comparison is strict. With 3 invites today, steps of 1 and 2 get the first color tag
        // and a step of 3 gets the second.
        if(item.invite_num < DataMng.mInfoJewelDraw.data.today_invite_count)
        {
            TxtPoint.Value = string.Format("<color=#D54236>{0}分</color>", item.add_point);
        }
        else
        {
            TxtPoint.Value = string.Format("<color=#838382>{0}分</color>", item.add_point);
        }
        
    }
}
