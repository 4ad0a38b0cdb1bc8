/*
 * Gives the first explanation panel its UIPanel base and the binding-set field that the generated
 * OnInit fills.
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
	public partial class UiExlporeViewExplainOne : UIPanel
	{
        private BindingSet<UiExlporeViewExplainOne, VmExlporeViewExplainOne> bsExlporeViewExplainOne;
	}
}
