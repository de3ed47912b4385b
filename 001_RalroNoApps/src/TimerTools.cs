using System;
using System.Threading;
using System.Windows.Forms;

namespace RalroNo.Apps
{
	/// <summary>
	/// Waits on the UI thread while still pumping window messages, so that a progress window
	/// stays painted during the pause.
	/// </summary>
	public class TimerTools
	{
		public static void Pause(TimeSpan span)
		{
			DateTime end = DateTime.Now + span;
			while(DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}
	}
}
