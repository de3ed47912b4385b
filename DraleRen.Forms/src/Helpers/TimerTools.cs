using System;
using System.Threading;
using System.Windows.Forms;

namespace DraleRen.Forms.Helpers
{
	public class TimerTools
	{
		/// <summary>
		/// Waits for the given time while still handling window messages, so that windows keep
		/// painting during the wait.
		/// </summary>
		public static void Pause(TimeSpan time)
		{
			DateTime end = DateTime.Now + time;
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}
	}
}
