// Stand-in for the central BFToolBox web service (the program's webserverPath), which can't be
// had. An HttpListener on 127.0.0.1 that answers the plain GET requests the program sends, with
// plain-text replies, from what clients sent it before (kept in memory only).
// Start: mono CentralServer.exe <port> [<folder with the program's newest files>]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace BFToolBox.Stubs
{
	public partial class CentralServer
	{
		/// <summary>One answer per request name ("getServerTime.php"): query string in, reply out.</summary>
		private readonly Dictionary<string, Func<NameValueCollection, string>> handlers = new Dictionary<string, Func<NameValueCollection, string>>();
		private readonly HttpListener listener = new HttpListener();
		/// <summary>Where the newest program files lie, or null.</summary>
		public readonly string Folder;

		public CentralServer(int port, string folder)
		{
			Folder = folder;
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/client/");
			AddUpdateHandlers();
			handlers["getServerTime.php"] = q => "ServerTime=" + (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
			RegisterServerList();
		}

		public static void Main(string[] args)
		{
			CentralServer server = new CentralServer(int.Parse(args[0]), args.Length > 1 ? args[1] : null);
			server.Start();
			Console.WriteLine("Central server stand-in on 127.0.0.1:" + args[0]);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			listener.Start();
			Thread loop = new Thread(() =>
			{
				while (listener.IsListening)
				{
					HttpListenerContext context;
					try { context = listener.GetContext(); }
					catch (Exception) { return; }
					Answer(context);
				}
			});
			loop.IsBackground = true;
			loop.Start();
		}

		public void Stop()
		{
			listener.Stop();
			listener.Close();
		}

		private void Answer(HttpListenerContext context)
		{
			string name = Path.GetFileName(context.Request.Url.AbsolutePath);
			if (AnswerPage(context, name)) return;
			byte[] body;
			Func<NameValueCollection, string> handler;
			lock (handlers)
			{
				if (handlers.TryGetValue(name, out handler))
				{
					context.Response.StatusCode = 200;
					body = Encoding.UTF8.GetBytes(handler(context.Request.QueryString));
				}
				else
				{
					context.Response.StatusCode = 404;
					body = new byte[0];
				}
			}
			context.Response.ContentType = "text/plain; charset=utf-8";
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}
}
