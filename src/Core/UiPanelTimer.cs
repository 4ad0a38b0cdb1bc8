using QFramework;
using UnityEngine.Events;

/// <summary>
/// A panel with a one-second tick: bound MyTimer &gt; 0 starts it, MyTimer &lt;= 0 stops it, and each
/// tick invokes mDelTime (bound to the view model's tick method).
/// </summary>
public abstract class UiPanelTimer : UIPanel
{
	public UnityEvent mDelTime = new UnityEvent();

	public float MyTimer
	{
		get { return 0; }
		set
		{
			if (value > 0)
			{
				if (!IsInvoking("UpdateTiemr"))
				{
					InvokeRepeating("UpdateTiemr", 0, 1);
				}
			}
			else
			{
				CancelInvoke("UpdateTiemr");
			}
		}
	}

	protected void UpdateTiemr()
	{
		mDelTime.Invoke();
	}
}
