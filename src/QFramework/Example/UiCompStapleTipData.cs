using CL;
using GameFramework;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	// Generate Id:2a163989-9731-4758-bcfe-4453e7486dc6
	public class UiCompStapleTipData : UIPanelData
	{
	}
}
