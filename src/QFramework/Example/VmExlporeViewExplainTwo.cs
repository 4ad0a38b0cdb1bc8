/*
 * View-model for the second explanation panel. Close calls BlackBg.Pop. OK pops, then pushes
 * UiExlporeViewExplainThree, continuing the step chain, and calls SetEnable(true) on BtnOK.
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
    public class VmExlporeViewExplainTwo : VmBase
    {
	public VmBtn BtnClose = new VmBtn();
    public VmBtn BtnOK = new VmBtn();
	
    public VmExlporeViewExplainTwo()
    {
		BtnClose.DelOnBtn = () => 
		{
			BlackBg.Pop();
		};
		BtnOK.DelOnBtn = () => 
		{
			BlackBg.Pop();
			BlackBg.Push<UiExlporeViewExplainThree>( UILevel.Common);
			BtnOK.SetEnable(true);
		};
    }
    }
}
