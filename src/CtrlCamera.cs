using QFramework;
using UnityEngine;

/// <summary>
/// The street camera. A tap on a street marker sets PosOld back to zero.
/// </summary>
public class CtrlCamera : MonoSingleton<CtrlCamera>
{
	public Vector3 PosOld;
}
