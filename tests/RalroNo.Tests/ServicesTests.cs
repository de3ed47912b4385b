/*
 * Starts a local report server and points the ExceptionReportingManager singleton at it. It
 * registers a user, logs one report for that user, and reads it back both in the user's list and
 * as report number 1. Logging for an unregistered GUID must give a nonzero result, and the server
 * process is killed in finally.
 */
using System;
using System.Diagnostics;
using RalroNo.Services;
using Xunit;
using static RalroNo.Tests.Build;

namespace RalroNo.Tests
{
	public class ServicesTests
	{
		[Fact]
		public void ExceptionReportIsReadBackByUserAndNumberAndAnUnknownUserIsRefused()
		{
			string url;
			Process server = StartServer(out url);
			try
			{
				ExceptionReportingManager mgr = ExceptionReportingManager.Instance;
				mgr.WebServiceLocation = url;
				Guid user = mgr.RegisterUser("Ann", "Lee", "ann", "pw");
				string report = "System.NullReferenceException: Object reference not set\n   at Foo.Bar()";
				mgr.LogRalroNoException(user, report, new DateTime(2026, 1, 2, 3, 4, 5));
				Assert.NotEqual(0, mgr.LogRalroNoException(Guid.NewGuid(), "x", DateTime.Now));

				Assert.Contains("System.NullReferenceException", mgr.GetUsersReports(user));
				Assert.Equal(report, mgr.GetSingleReport(user, 1));
			}
			finally
			{
				server.Kill();
			}
		}
	}
}
