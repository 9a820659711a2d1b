// Stand-in for xsp4, Mono's ASP.NET web server (Debian's mono-xsp4 4.2 stops at start on this Mono: the TLS
// types it uses are gone from Mono.Security). It takes xsp4's options --address, --port, --root and
// --applications /vpath:dir (one application), hosts the application with ASP.NET (System.Web.Hosting) and
// serves its requests over HTTP, plain only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Xsp
{
	public static class Server
	{
		public static int Main(string[] args)
		{
			string address = "0.0.0.0", port = "8080", root = ".", application = "/:.";
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--address": address = args[i + 1]; break;
					case "--port": port = args[i + 1]; break;
					case "--root": root = args[i + 1]; break;
					case "--applications": application = args[i + 1]; break;
					// xsp4 itself also takes options that carry no value, such as --nonstop and
					// --verbose; here every option is read as a name and value pair, and any name
					// not listed ends the program with exit code 1.
					default: Console.Error.WriteLine("unknown option " + args[i]); return 1;
				}
			}
			int colon = application.IndexOf(':');
			string vpath = application.Substring(0, colon);
			string dir = Path.GetFullPath(Path.Combine(root, application.Substring(colon + 1)));
			ApplicationHost host = (ApplicationHost)System.Web.Hosting.ApplicationHost.CreateApplicationHost(typeof(ApplicationHost), vpath, dir);
			string prefix = string.Format("http://{0}:{1}/", address == "0.0.0.0" ? "*" : address, port);
			Console.WriteLine("Listening on {0}, application {1} in {2}", prefix, vpath, dir);
			// Unlike xsp4, which waits for Return on the console unless given --nonstop, this stub
			// never reads the console and keeps serving until the process is killed.
			host.Listen(prefix);
			return 0;
		}
	}

	/// <summary>
	/// Runs in the application's domain: takes the HTTP requests and hands each to ASP.NET.
	/// </summary>
	public class ApplicationHost : MarshalByRefObject
	{
		public void Listen(string prefix)
		{
			AppDomain.CurrentDomain.FirstChanceException += (s, e) => Console.Error.WriteLine("FCE " + e.Exception.GetType() + ": " + e.Exception.Message + "\n" + e.Exception.StackTrace);
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				ThreadPool.QueueUserWorkItem(delegate { HttpRuntime.ProcessRequest(new WorkerRequest(context)); });
			}
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}
	}

	/// <summary>
	/// One HTTP request and its response, as ASP.NET reads and writes them.
	/// </summary>
	class WorkerRequest : SimpleWorkerRequest
	{
		readonly HttpListenerContext context;
		readonly byte[] body;
		readonly List<byte[]> response = new List<byte[]>();

		public WorkerRequest(HttpListenerContext context)
			: base(context.Request.Url.AbsolutePath.Substring(HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/').Length).TrimStart('/'),
				context.Request.Url.Query.TrimStart('?'), null)
		{
			this.context = context;
			using (MemoryStream stream = new MemoryStream())
			{
				context.Request.InputStream.CopyTo(stream);
				body = stream.ToArray();
			}
		}

		public override string GetHttpVerbName() { return context.Request.HttpMethod; }
		public override string GetUriPath() { return context.Request.Url.AbsolutePath; }
		public override string GetRawUrl() { return context.Request.RawUrl; }
		public override string GetRemoteAddress() { return context.Request.RemoteEndPoint.Address.ToString(); }
		public override int GetRemotePort() { return context.Request.RemoteEndPoint.Port; }
		public override string GetLocalAddress() { return context.Request.LocalEndPoint.Address.ToString(); }
		public override int GetLocalPort() { return context.Request.LocalEndPoint.Port; }
		public override string GetKnownRequestHeader(int index) { return context.Request.Headers[GetKnownRequestHeaderName(index)]; }
		public override string GetUnknownRequestHeader(string name) { return context.Request.Headers[name]; }
		public override byte[] GetPreloadedEntityBody() { return body; }
		public override bool IsEntireEntityBodyIsPreloaded() { return true; }

		public override void SendStatus(int statusCode, string statusDescription)
		{
			context.Response.StatusCode = statusCode;
			context.Response.StatusDescription = statusDescription;
		}

		public override void SendKnownResponseHeader(int index, string value)
		{
			SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
		}

		public override void SendUnknownResponseHeader(string name, string value)
		{
			if (name == "Content-Length" || name == "Transfer-Encoding")
				return;
			if (name == "Content-Type")
				context.Response.ContentType = value;
			else
				context.Response.AddHeader(name, value);
		}

		public override void SendResponseFromMemory(byte[] data, int length)
		{
			byte[] part = new byte[length];
			Array.Copy(data, part, length);
			response.Add(part);
		}

		public override void FlushResponse(bool finalFlush)
		{
			foreach (byte[] part in response)
				context.Response.OutputStream.Write(part, 0, part.Length);
			response.Clear();
		}

		public override void EndOfRequest()
		{
			context.Response.Close();
		}
	}
}
