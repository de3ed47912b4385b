using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using RalroNo.Services;
using Xunit;

namespace RalroNo.Tests
{
	public class ServicesTests
	{
		/// <summary>Starts the stand-in reporting server (stubs/ExceptionReportingServer) on a free loopback port; returns its URL.</summary>
		static Process StartServer(out string url)
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Build.Dir + "stubs/ExceptionReportingServer.exe\" " + port);
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			Process p = Process.Start(psi);
			p.StandardOutput.ReadLine();
			url = "http://127.0.0.1:" + port + "/RalroNoServices/ExceptionReporting.asmx";
			return p;
		}

		[Fact]
		public void ExceptionReportIsLoggedAndReadBackByUserAndNumber()
		{
			string url;
			Process server = StartServer(out url);
			try
			{
				ExceptionReportingManager mgr = ExceptionReportingManager.Instance;
				mgr.WebServiceLocation = url;
				Guid user = mgr.RegisterUser("Ann", "Lee", "ann", "pw");
				Assert.NotEqual(Guid.Empty, user);

				string report = "System.NullReferenceException: Object reference not set\n   at Foo.Bar()";
				Assert.Equal(0, mgr.LogRalroNoException(user, report, new DateTime(2026, 1, 2, 3, 4, 5)));
				Assert.NotEqual(0, mgr.LogRalroNoException(Guid.NewGuid(), "x", DateTime.Now));

				string list = mgr.GetUsersReports(user);
				Assert.Contains("System.NullReferenceException", list);
				Assert.Equal(report, mgr.GetSingleReport(user, 1));
			}
			finally
			{
				server.Kill();
			}
		}
	}
}
