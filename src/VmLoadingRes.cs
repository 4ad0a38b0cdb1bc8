/*
 * Holds one bindable float, mBarPrecent, with no other state or logic.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;

public class VmLoadingRes : VmBase
{
    public VmFloat mBarPrecent = new VmFloat();
    public VmLoadingRes()
    {

    }
}
