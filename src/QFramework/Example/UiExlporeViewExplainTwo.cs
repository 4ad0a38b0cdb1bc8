/*
 * Declares the empty data type for the second explanation panel. It also gives that panel its
 * UIPanel base and the binding-set field that OnInit fills.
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
	public class UiExlporeViewExplainTwoData : UIPanelData
	{
	}
	public partial class UiExlporeViewExplainTwo: UIPanel
	{
        private BindingSet<UiExlporeViewExplainTwo, VmExlporeViewExplainTwo> bsExlporeViewExplainTwo;
	}
}
