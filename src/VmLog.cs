/*
 * Holds a bindable log text, which OnBtnClear resets to an empty string.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;

public class VmLog : VmBase
{
    public VmString TxtLog = new VmString();
    public VmLog() { }

    public void OnBtnClear()
    {
        TxtLog.Value = "";
    }
}
