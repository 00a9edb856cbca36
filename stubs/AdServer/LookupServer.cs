// Stands in for the ConsoliAds server's ad-network lookup. It listens on http://127.0.0.1 at a
// free port; a posted body is base64 text of a gzipped JSON lookup with adType, sceneIndex and
// sceneID. The answer, gzipped and base64-encoded under Content-Encoding: gzip as the SDK reads
// it, is a JSON with message "completed", a sessionToken and the adID and failOverAdID of its
// table for that ad type. A lookup it cannot answer, or any lookup while Completed is false, gets
// message "failed".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace AdServer
{
	public sealed class LookupServer : IDisposable
	{
		// adType -> (adID, failOverAdID): AdColony (9) for interstitials, AdMob (21) for rewarded
		// video, with no fail-over (-1).
		static readonly Dictionary<int, (int adID, int failOverAdID)> networks = new Dictionary<int, (int, int)>
		{
			[0] = (9, -1),
			[1] = (21, -1),
		};

		readonly HttpListener listener = new HttpListener();

		/// <summary>Where the server listens, ending in "/", e.g. "http://127.0.0.1:40123/".</summary>
		public string BaseAddress { get; }

		/// <summary>The session token of every completed answer.</summary>
		public string SessionToken { get; } = Guid.NewGuid().ToString("N");

		/// <summary>When false, every lookup is answered with a non-completed message.</summary>
		public volatile bool Completed = true;

		public LookupServer()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			BaseAddress = "http://127.0.0.1:" + port + "/";
			listener.Prefixes.Add(BaseAddress);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; } // stopped
				string body = new StreamReader(context.Request.InputStream).ReadToEnd();
				byte[] reply = Encoding.UTF8.GetBytes(Convert.ToBase64String(Gzip(Answer(body))));
				context.Response.ContentType = "text/plain";
				context.Response.AddHeader("Content-Encoding", "gzip");
				context.Response.ContentLength64 = reply.Length;
				context.Response.OutputStream.Write(reply, 0, reply.Length);
				context.Response.Close();
			}
		}

		string Answer(string body)
		{
			const string failed = "{\"message\":\"failed\"}";
			int adType;
			try
			{
				using (var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(body)), CompressionMode.Decompress))
				using (JsonDocument lookup = JsonDocument.Parse(gzip))
				{
					JsonElement root = lookup.RootElement;
					adType = ReadInt(root, "adType");
					ReadInt(root, "sceneIndex");
					ReadInt(root, "sceneID");
				}
			}
			catch (Exception) { return failed; } // not a lookup
			if (!Completed || !networks.TryGetValue(adType, out var network)) return failed;
			return JsonSerializer.Serialize(new Dictionary<string, object>
			{
				["message"] = "completed",
				["sessionToken"] = SessionToken,
				["adID"] = network.adID,
				["failOverAdID"] = network.failOverAdID,
			});
		}

		// SimpleJSON writes every value as a string, so a number may come quoted.
		static int ReadInt(JsonElement root, string name) => int.Parse(root.GetProperty(name).ToString());

		static byte[] Gzip(string text)
		{
			var output = new MemoryStream();
			using (var gzip = new GZipStream(output, CompressionLevel.Optimal))
			{
				byte[] data = Encoding.UTF8.GetBytes(text);
				gzip.Write(data, 0, data.Length);
			}
			return output.ToArray();
		}

		public void Dispose() => listener.Close();
	}
}
