using System;
using System.IO;

namespace RalroNo.Tests
{
	/// <summary>The program folder the build lays out (build/), which the tests run against.</summary>
	static class Build
	{
		public static readonly string Dir = FindBuildDir();

		static string FindBuildDir()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (dir != null && !Directory.Exists(System.IO.Path.Combine(dir, "build")))
				dir = System.IO.Path.GetDirectoryName(dir.TrimEnd('/'));
			return System.IO.Path.Combine(dir, "build") + "/";
		}

		/// <summary>A fresh empty folder for one test's files.</summary>
		public static string TempDir()
		{
			string d = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ralrono-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(d);
			return d + "/";
		}
	}
}
