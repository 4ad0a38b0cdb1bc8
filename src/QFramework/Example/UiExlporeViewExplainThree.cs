/*
 * Declares the empty data type for the third explanation panel. It also gives that panel its
 * UIPanel base and the binding-set field filled in OnInit.
 */
using UnityEngine;
using QFramework;
using QFramework.Example;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Candlelight;

namespace QFramework.Example
{
	public class UiExlporeViewExplainThreeData : UIPanelData
	{
	}
	public partial class UiExlporeViewExplainThree: UIPanel
	{
        private BindingSet<UiExlporeViewExplainThree, VmExlporeViewExplainThree> bsExlporeViewExplainThree;
	}
}
