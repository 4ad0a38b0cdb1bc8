using System.Collections.Generic;
using UnityEngine;

namespace CL
{
	/// <summary>
	/// Runs a task once, a given number of milliseconds (real time) later, on the frame loop.
	/// </summary>
	public class TimeUtil : MonoSingleton<TimeUtil>
	{
		public delegate void TaskEvent();

		private class Task
		{
			public float Due;
			public TaskEvent Run;
		}

		private readonly List<Task> mTasks = new List<Task>();
		private float mClock;

		public void AddSchedule(TaskEvent task, long delayMs)
		{
			mTasks.Add(new Task { Due = mClock + delayMs / 1000f, Run = task });
		}

		private void Update()
		{
			mClock += Time.unscaledDeltaTime;
			foreach (Task task in mTasks.FindAll(t => t.Due <= mClock))
			{
				mTasks.Remove(task);
				task.Run();
			}
		}
	}
}
