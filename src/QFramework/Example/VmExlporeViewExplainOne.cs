/*
 * View-model for the first explanation panel. Close calls BlackBg.Pop. OK pops, then pushes the
 * second explanation panel, chaining the steps, and calls SetEnable(true) on BtnOK.
 */
using UnityEngine;
using QFramework;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Observables;
using Loxodon.Framework.Commands;

namespace QFramework.Example
{
    public class VmExlporeViewExplainOne : VmBase
    {
	public VmBtn BtnClose = new VmBtn();
    public VmBtn BtnOK = new VmBtn();
	
    public VmExlporeViewExplainOne()
    {
		BtnClose.DelOnBtn = () => 
		{
			BlackBg.Pop();
		};
		BtnOK.DelOnBtn = () => 
		{
			BlackBg.Pop();
			BlackBg.Push<UiExlporeViewExplainTwo>( UILevel.Common);
			BtnOK.SetEnable(true);
		};
    }
    }
}
