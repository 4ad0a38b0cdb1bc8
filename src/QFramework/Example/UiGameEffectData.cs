/*
 * Empty panel data for the game effect panel, adding nothing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiGameEffectData : UIPanelData
	{
	}
}
