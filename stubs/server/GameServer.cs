// Stand-in for the game's server, on 127.0.0.1 only. It prints each request it receives as one line and
// answers command N (key "0") with the file <replies>/N.json: an object is one reply, an array several in
// order; no file, no answer (HTTP 404). Push sends a reply of one's own to the last UDP client.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace StandInServer
{
	public class GameServer : IDisposable
	{
		readonly string replies;
		readonly UdpClient udp;
		readonly HttpListener http = new HttpListener();
		IPEndPoint lastClient;
		public readonly List<string> Requests = new List<string>();
		public Action<string> Log = Console.WriteLine;
		public int UdpPort { get; private set; }
		public int HttpPort { get; private set; }
		public string HttpUrl { get { return "http://127.0.0.1:" + HttpPort + "/webhandler?"; } }

		public GameServer(string repliesFolder, int udpPort = 0, int httpPort = 0)
		{
			replies = repliesFolder;
			udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, udpPort));
			UdpPort = ((IPEndPoint)udp.Client.LocalEndPoint).Port;
			if (httpPort == 0)
			{
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				httpPort = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			HttpPort = httpPort;
			http.Prefixes.Add("http://127.0.0.1:" + HttpPort + "/");
			http.Start();
			new Thread(ReceiveUdp) { IsBackground = true }.Start();
			new Thread(ServeHttp) { IsBackground = true }.Start();
		}

		void Record(string line)
		{
			lock (Requests) Requests.Add(line);
			Log(line);
		}

		List<string> RepliesFor(string command)
		{
			string file = Path.Combine(replies, command + ".json");
			var list = new List<string>();
			if (command == null || !File.Exists(file)) return list;
			string text;
			try { text = File.ReadAllText(file); }
			catch (FileNotFoundException) { return list; } // deleted since File.Exists: no reply, as if it never was
			using (JsonDocument doc = JsonDocument.Parse(text))
			{
				if (doc.RootElement.ValueKind == JsonValueKind.Array)
					foreach (JsonElement e in doc.RootElement.EnumerateArray()) list.Add(e.GetRawText());
				else list.Add(doc.RootElement.GetRawText());
			}
			return list;
		}

		void ReceiveUdp()
		{
			while (true)
			{
				IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
				byte[] data;
				try { data = udp.Receive(ref from); }
				catch (ObjectDisposedException) { return; }
				catch (SocketException) { continue; }
				if (data.Length == 0) continue;
				lastClient = from;
				string text = Encoding.UTF8.GetString(data);
				Record("udp " + text);
				string command = null;
				try
				{
					using (JsonDocument doc = JsonDocument.Parse(text))
						if (doc.RootElement.TryGetProperty("0", out JsonElement c)) command = c.ToString();
				}
				catch (JsonException) { }
				foreach (string reply in RepliesFor(command)) Send(reply, from);
			}
		}

		void ServeHttp()
		{
			while (http.IsListening)
			{
				HttpListenerContext context;
				try { context = http.GetContext(); }
				catch (Exception) { return; }
				string query = context.Request.Url.Query.TrimStart('?');
				Record("http " + query);
				string command = null;
				foreach (string pair in query.Split('&'))
					if (pair.StartsWith("0=")) command = pair.Substring(2);
				List<string> answer = RepliesFor(command);
				context.Response.StatusCode = answer.Count > 0 ? 200 : 404;
				byte[] body = Encoding.UTF8.GetBytes(answer.Count > 0 ? answer[0] : "");
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		void Send(string json, IPEndPoint to)
		{
			byte[] data = Encoding.UTF8.GetBytes(json);
			udp.Send(data, data.Length, to);
		}

		/// <summary>Pushes one reply (a JSON object) to the last UDP client; false when none has written yet.</summary>
		public bool Push(string json)
		{
			if (lastClient == null) return false;
			Send(json, lastClient);
			return true;
		}

		public void Dispose()
		{
			udp.Close();
			http.Close();
		}
	}
}
