using UnityEngine;
using QFramework;

namespace QFramework.Example
{
	// Generate Id:5b307a29-a693-42cb-b7b6-3241140162a6
	public partial class UiNewGameMainData : UIPanelData
	{
	}
}
