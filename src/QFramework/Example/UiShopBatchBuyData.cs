/*
 * Empty UIPanelData subclass named for UiShopBatchBuy; it declares no fields.
 */
using UnityEngine;

namespace QFramework.Example
{
	public class UiShopBatchBuyData : UIPanelData
	{
	}
}
