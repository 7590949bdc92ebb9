using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost.Example
{
	/// <summary>
	/// Lives in the site's ASP.NET application domain: takes the requests of an HttpListener and hands
	/// each to the ASP.NET runtime.
	/// </summary>
	public class ListenerHost : MarshalByRefObject
	{
		private HttpListener listener;

		/// <summary>
		/// Starts listening at the prefix, e.g. http://127.0.0.1:8080/.
		/// </summary>
		public void Start(string prefix)
		{
			listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			// A background thread, so it does not keep the process alive.
			Thread thread = new Thread(Listen);
			thread.IsBackground = true;
			thread.Start();
		}

		private void Listen()
		{
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				// Each request runs on a pool thread while the loop waits for the next one. The
				// context is declared inside the loop, so each delegate captures its own.
				ThreadPool.QueueUserWorkItem(delegate { HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context)); });
			}
		}

		public override object InitializeLifetimeService()
		{
			// The host lives as long as the program.
			return null;
		}

		/// <summary>
		/// One request of the listener as ASP.NET reads it and one response as ASP.NET writes it.
		/// </summary>
		private class ListenerWorkerRequest : SimpleWorkerRequest
		{
			private HttpListenerContext context;
			private byte[] body;

			public ListenerWorkerRequest(HttpListenerContext context)
				: base(context.Request.Url.AbsolutePath.Substring(1), context.Request.Url.Query.TrimStart('?'), null)
			{
				this.context = context;
				using (MemoryStream stream = new MemoryStream())
				{
					// The whole body is read up front, which is why the whole entity body is
					// reported as preloaded.
					context.Request.InputStream.CopyTo(stream);
					body = stream.ToArray();
				}
			}

			public override string GetHttpVerbName()
			{
				return context.Request.HttpMethod;
			}

			public override string GetUriPath()
			{
				return context.Request.Url.AbsolutePath;
			}

			public override string GetFilePath()
			{
				return context.Request.Url.AbsolutePath;
			}

			public override string GetPathInfo()
			{
				// No path info: the whole path is the file path.
				return string.Empty;
			}

			public override string GetRawUrl()
			{
				return context.Request.RawUrl;
			}

			public override int GetLocalPort()
			{
				return context.Request.LocalEndPoint.Port;
			}

			public override string GetKnownRequestHeader(int index)
			{
				// A header the request lacks gives null.
				return context.Request.Headers[GetKnownRequestHeaderName(index)];
			}

			public override byte[] GetPreloadedEntityBody()
			{
				return body;
			}

			public override bool IsEntireEntityBodyIsPreloaded()
			{
				return true;
			}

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
				// Content-Length and Content-Type go to their own properties on
				// HttpListenerResponse. Transfer-Encoding is dropped and left to the listener.
				if (name == "Content-Length")
					context.Response.ContentLength64 = long.Parse(value);
				else if (name == "Content-Type")
					context.Response.ContentType = value;
				else if (name != "Transfer-Encoding")
					context.Response.AddHeader(name, value);
			}

			public override void SendResponseFromMemory(byte[] data, int length)
			{
				context.Response.OutputStream.Write(data, 0, length);
			}

			public override void SendResponseFromFile(string filename, long offset, long length)
			{
				using (FileStream file = File.OpenRead(filename))
				{
					file.Position = offset;
					// A negative length means to the end of the file: offset 100 of a 1000-byte
					// file gives 900 bytes.
					byte[] data = new byte[length < 0 ? file.Length - offset : length];
					file.Read(data, 0, data.Length);
					SendResponseFromMemory(data, data.Length);
				}
			}

			/// <summary>
			/// Nothing to flush; every write already goes to the output stream.
			/// </summary>
			public override void FlushResponse(bool finalFlush)
			{
			}

			public override void EndOfRequest()
			{
				// Closing the response ends it and sends it to the client.
				context.Response.Close();
			}
		}
	}
}
