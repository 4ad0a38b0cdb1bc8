using CL;
using QFramework;
using QFramework.Example;
using UnityEngine;

/// <summary>
/// Row view model for a stand; shows its cost and a build marker.
/// </summary>
public class VmItemStand : VmBase
{
    public VmString TxtPrice = new VmString();
    public VmBtn BtnBuild = new VmBtn();
    public VmBool ShowBuild = new VmBool();

    public override void SetItem(ItemBase val)
    {
        base.SetItem(val);
        ItemStand item = val as ItemStand;
        TxtPrice.Value = item.Cost.ToString();
        // The build marker shows for a stand of level zero only.
        if(item.Lv == 0)
        {
            ShowBuild.Value = true;
        }
        else ShowBuild.Value = false;
    }
}
