/*
 * Empty panel data type adding nothing to UIPanelData.
 */
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
	public class UiMyBindData : UIPanelData
	{
		
	}
}
