using System.Diagnostics;

namespace RalroNo.Apps
{
	/// <summary>
	/// Times a search in the file browser with the high-resolution performance counter.
	/// </summary>
	public class HiPerfTimer
	{
		private Stopwatch m_watch = new Stopwatch();

		public void Start()
		{
			m_watch.Start();
		}

		public void Stop()
		{
			m_watch.Stop();
		}
	}
}
