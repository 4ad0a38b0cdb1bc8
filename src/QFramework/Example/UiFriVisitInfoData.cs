/*
 * Empty panel-data type that declares nothing beyond what UIPanelData provides.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using Newtonsoft.Json;
using QFramework.Example;
using TMPro;


namespace QFramework.Example
{
	public class UiFriVisitInfoData : UIPanelData
	{
		
	}

	
}
