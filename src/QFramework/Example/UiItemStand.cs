/*
 * A UI element holding a RectTransform and a price Text assigned in the Inspector; Clear drops
 * both references, and ComponentName reports a fixed name.
 */
namespace QFramework.Example
{
	using UnityEngine.UI;
	using UnityEngine;

public class UiItemStand : UIElement
{
	[SerializeField]
	public RectTransform Buid;
	[SerializeField]
	public Text TxtBtnPrice01;


	private void Awake()
	{
	}

	protected override void OnBeforeDestroy()
	{
	}

	public void Clear()
	{
		Buid = null;
		TxtBtnPrice01 = null;
	}

	public override string ComponentName
	{
		get { return "UiItemStand"; }
	}
}
}
