using QFramework;
using UnityEngine;

/// <summary>
/// The layer under the panels: Go shows while a page covers the street.
/// </summary>
public class UnderUi : MonoSingleton<UnderUi>
{
	public static UnderUi Ins
	{
		get { return Instance; }
	}

	public GameObject Go;

	public override void OnSingletonInit()
	{
		Go = new GameObject("Go");
		Go.transform.SetParent(transform);
		Go.SetActive(false);
	}

	public void SetGo(bool show)
	{
		Go.SetActive(show);
	}
}
