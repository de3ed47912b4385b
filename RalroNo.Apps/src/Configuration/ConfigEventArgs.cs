/*
 * Carries a configuration section name and whether loading that section has just finished.
 */
namespace RalroNo.Apps.Configuration
{
	using System;

	public class ConfigEventArgs : EventArgs
	{
		public string ConfigName;
		public bool Ending;

		public ConfigEventArgs(string name, bool ending)
		{
			ConfigName=name;
			Ending=ending;
		}
	}
}
