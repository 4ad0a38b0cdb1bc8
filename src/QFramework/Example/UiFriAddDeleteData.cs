/*
 * Declares an empty UIPanelData subclass that carries no fields of its own.
 */
using QFramework;
using QFramework.Example;
using UnityEngine.UI;
using Loxodon.Framework.Binding;
using Candlelight;
using Loxodon.Framework.ViewModels;
using UnityEngine.Events;

namespace QFramework.Example
{
	public class UiFriAddDeleteData : UIPanelData
	{
	}
}
