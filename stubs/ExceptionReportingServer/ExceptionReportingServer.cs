// Stands in for the exception-reporting web service that RalroNo.Services
// (DGSExceptionReporting.ExceptionReporting) calls: a loopback HTTP server answering its four SOAP
// operations (document/literal, wrapped) from what it has stored in memory.
// Start: mono build/stubs/ExceptionReportingServer.exe [port]   (default 8731, as config.xml; any path on
// http://127.0.0.1:<port>/ answers, e.g. /RalroNoServices/ExceptionReporting.asmx). Stop it with Ctrl+C.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace ExceptionReportingServer
{
	class Report
	{
		public int ID;
		public Guid User;
		public DateTime Stamp;
		public string Text;
	}

	class Program
	{
		const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
		const string Ns = "http://reporting.example/webservices/";

		static readonly Dictionary<Guid, string[]> users = new Dictionary<Guid, string[]>();
		static readonly List<Report> reports = new List<Report>();

		static int Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8731;
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("Listening on http://127.0.0.1:" + port + "/");
			Console.Out.Flush();
			while (true)
			{
				HttpListenerContext ctx = listener.GetContext();
				try { Answer(ctx); }
				catch (Exception ex) { Console.Error.WriteLine(ex); }
			}
		}

		static void Answer(HttpListenerContext ctx)
		{
			XmlDocument req = new XmlDocument();
			req.XmlResolver = null;
			using (Stream s = ctx.Request.InputStream)
				req.Load(s);
			XmlNamespaceManager nsm = new XmlNamespaceManager(req.NameTable);
			nsm.AddNamespace("soap", SoapNs);
			XmlElement op = (XmlElement)req.SelectSingleNode("/soap:Envelope/soap:Body/*", nsm);
			string result;
			lock (users)
				result = Call(op);

			StringBuilder sb = new StringBuilder();
			sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
			sb.Append("<soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body>");
			if (result == null)
				sb.Append("<soap:Fault><faultcode>soap:Client</faultcode><faultstring>Unknown operation " + SecurityElementEscape(op == null ? "" : op.LocalName) + "</faultstring></soap:Fault>");
			else
				sb.Append("<" + op.LocalName + "Response xmlns=\"" + Ns + "\"><" + op.LocalName + "Result>" + SecurityElementEscape(result) + "</" + op.LocalName + "Result></" + op.LocalName + "Response>");
			sb.Append("</soap:Body></soap:Envelope>");
			byte[] body = Encoding.UTF8.GetBytes(sb.ToString());
			ctx.Response.StatusCode = result == null ? 500 : 200;
			ctx.Response.ContentType = "text/xml; charset=utf-8";
			ctx.Response.ContentLength64 = body.Length;
			ctx.Response.OutputStream.Write(body, 0, body.Length);
			ctx.Response.OutputStream.Close();
		}

		static string Arg(XmlElement op, string name)
		{
			foreach (XmlNode n in op.ChildNodes)
				if (n.LocalName == name)
					return n.InnerText;
			return null;
		}

		/// <summary>Runs one operation on the stored users and reports; null for an unknown operation.</summary>
		static string Call(XmlElement op)
		{
			if (op == null || op.NamespaceURI != Ns)
				return null;
			switch (op.LocalName)
			{
				case "RegisterUser":
					{
						Guid key = Guid.NewGuid();
						users[key] = new string[] { Arg(op, "first"), Arg(op, "last"), Arg(op, "username"), Arg(op, "password") };
						return key.ToString();
					}
				case "LogRalroNoException":
					{
						Guid user = new Guid(Arg(op, "userKey"));
						if (!users.ContainsKey(user))
							return "1";
						Report r = new Report();
						r.ID = reports.Count + 1;
						r.User = user;
						r.Stamp = XmlConvert.ToDateTime(Arg(op, "dtstamp"), XmlDateTimeSerializationMode.RoundtripKind);
						r.Text = Arg(op, "report");
						reports.Add(r);
						return "0";
					}
				case "GetUsersReports":
					{
						// One line per report of the user: number, time stamp, first line of the report.
						Guid user = new Guid(Arg(op, "userKey"));
						StringBuilder sb = new StringBuilder();
						foreach (Report r in reports)
							if (r.User == user)
								sb.Append(r.ID.ToString(CultureInfo.InvariantCulture) + "\t" + XmlConvert.ToString(r.Stamp, XmlDateTimeSerializationMode.RoundtripKind) + "\t" + r.Text.Split('\n')[0].TrimEnd('\r') + "\n");
						return sb.ToString();
					}
				case "GetSingleReport":
					{
						Guid user = new Guid(Arg(op, "userKey"));
						int id = int.Parse(Arg(op, "reportID"), CultureInfo.InvariantCulture);
						foreach (Report r in reports)
							if (r.User == user && r.ID == id)
								return r.Text;
						return "";
					}
			}
			return null;
		}

		static string SecurityElementEscape(string s)
		{
			return System.Security.SecurityElement.Escape(s);
		}
	}
}
