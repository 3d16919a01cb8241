// Stand-in for the game's HTTP server (not a rebuilt one). It listens on 127.0.0.1 and is reached
// through the player's http_proxy setting, so requests arrive in proxy form
// ("GET http://HOST/PATH?QUERY HTTP/1.1"). Each NAME.php call is answered in the format the game
// parses, encrypted as the game expects, from what the request carries and what earlier requests
// stored in memory. The card bundle and the music are answered with blank data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Server
{
	public static class Program
	{
		static readonly object gate = new object();

		public static int Main(string[] args)
		{
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("Server stand-in listening on 127.0.0.1:" + port);
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				Thread t = new Thread(() => Serve(client));
				t.IsBackground = true;
				t.Start();
			}
		}

		// One connection: requests are answered in turn until the client closes it.
		static void Serve(TcpClient client)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				try
				{
					while (true)
					{
						string requestLine = ReadLine(stream);
						if (string.IsNullOrEmpty(requestLine))
							return;
						string header;
						int length = 0;
						while (!string.IsNullOrEmpty(header = ReadLine(stream)))
							if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
								length = int.Parse(header.Substring(15).Trim());
						if (length > 0)
							stream.Read(new byte[length], 0, length);
						string[] parts = requestLine.Split(' ');
						byte[] body;
						string type;
						int status = Answer(parts.Length > 1 ? parts[1] : "/", out body, out type);
						string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\nContent-Type: " + type +
							"\r\nContent-Length: " + body.Length + "\r\nConnection: keep-alive\r\n\r\n";
						byte[] h = Encoding.ASCII.GetBytes(head);
						stream.Write(h, 0, h.Length);
						stream.Write(body, 0, body.Length);
					}
				}
				catch (IOException)
				{
				}
			}
		}

		static string ReadLine(Stream stream)
		{
			StringBuilder b = new StringBuilder();
			int c;
			while ((c = stream.ReadByte()) >= 0)
			{
				if (c == '\n')
					return b.ToString().TrimEnd('\r');
				b.Append((char)c);
			}
			return b.Length > 0 ? b.ToString() : null;
		}

		static int Answer(string target, out byte[] body, out string type)
		{
			type = "text/plain; charset=utf-8";
			string path = target;
			string query = "";
			if (path.StartsWith("http://"))
			{
				int slash = path.IndexOf('/', 7);
				path = slash < 0 ? "/" : path.Substring(slash);
			}
			int q = path.IndexOf('?');
			if (q >= 0)
			{
				query = path.Substring(q + 1);
				path = path.Substring(0, q);
			}
			string text;
			lock (gate)
			{
				if (path.EndsWith(".unity3d") || path.EndsWith(".ogg") || path.EndsWith(".jpg"))
				{
					// Blank data: the engine stand-in makes blank art and sound of any answer.
					type = "application/octet-stream";
					body = new byte[16];
					Console.WriteLine("GET " + path + " (blank data)");
					return 200;
				}
				if (path == "/news.php")
					text = World.News();
				else if (path.EndsWith(".php"))
					text = Calls.Handle(path.Substring(1, path.Length - 5), Query(query));
				else
				{
					body = Encoding.UTF8.GetBytes("Not found");
					return 404;
				}
			}
			body = Encoding.UTF8.GetBytes(text);
			return 200;
		}

		static Dictionary<string, string> Query(string query)
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			foreach (string pair in query.Split('&'))
			{
				int eq = pair.IndexOf('=');
				if (eq > 0)
					values[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
			}
			return values;
		}
	}
}
