/*
 * View-model for the third explanation panel. Close calls BlackBg.Pop. OK pops before pushing
 * UiExlporeViewExplainFour at UILevel.Common, then calls SetEnable(true) on BtnOK.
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
    public class VmExlporeViewExplainThree : VmBase
    {
	public VmBtn BtnClose = new VmBtn();
    public VmBtn BtnOK = new VmBtn();
	
    public VmExlporeViewExplainThree()
    {
		BtnClose.DelOnBtn = () => 
		{
			BlackBg.Pop();
		};
		BtnOK.DelOnBtn = () => 
		{
			BlackBg.Pop();
			BlackBg.Push<UiExlporeViewExplainFour>( UILevel.Common);
			BtnOK.SetEnable(true);
		};
    }
    }
}
