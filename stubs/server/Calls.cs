// The game's NAME.php calls: the payload is newline-separated key=value text, AES-CBC encrypted
// with PKCS7 padding and sent base64 in the edata parameter. login.php and its reply use the
// game's default key; every later call uses the session key that the login reply handed out,
// found by the token in the URL. An unknown token is answered "KO" (log in again).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Server
{
	/// <summary>One decrypted call: its fields and the logged-in account (null for login.php).</summary>
	public class Request
	{
		public Dictionary<string, string> Fields = new Dictionary<string, string>();
		public Account Account;
		public Session Session;

		public string this[string key]
		{
			get
			{
				string v;
				return Fields.TryGetValue(key, out v) ? v : "";
			}
		}

		public int Int(string key)
		{
			int v;
			return int.TryParse(this[key], out v) ? v : 0;
		}
	}

	public class Session
	{
		public string Token;
		public string Key;
		public Account Account;
	}

	public static class Calls
	{
		// The literals of the game's build: the default key for login.php and the fixed IV.
		public const string DefaultKey = "<DEFAULT_AES_KEY_32_CHARACTERS_>";
		const string IV = "<AES_IV_16BYTES>";
		static readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
		static readonly Random random = new Random();

		public static string Handle(string name, Dictionary<string, string> query)
		{
			string edata;
			query.TryGetValue("edata", out edata);
			string size;
			query.TryGetValue("edatasize", out size);
			if (edata == null || size != edata.Length.ToString())
				return "RT";
			Request request = new Request();
			string key = DefaultKey;
			if (name != "login")
			{
				string token;
				query.TryGetValue("token", out token);
				if (token == null || !sessions.TryGetValue(token, out request.Session))
				{
					Console.WriteLine(name + ".php: unknown session, KO");
					return "KO";
				}
				key = request.Session.Key;
				request.Account = request.Session.Account;
			}
			string text;
			try
			{
				text = Decrypt(key, edata);
			}
			catch (Exception)
			{
				return "RT";
			}
			foreach (string line in text.Split('\n'))
			{
				int eq = line.IndexOf('=');
				if (eq > 0)
					request.Fields[line.Substring(0, eq)] = line.Substring(eq + 1);
			}
			string reply = Route(name, request);
			Console.WriteLine(name + ".php " + Summary(request) + "-> " + First(reply));
			return Encrypt(key, reply);
		}

		static string Route(string name, Request r)
		{
			switch (name)
			{
				case "login": return Accounts.Login(r);
				case "login_refresh": return Accounts.Refresh(r);
				case "create": return Accounts.Create(r);
				case "status": return Accounts.Status(r);
				case "world": return World.Quests(r);
				case "endgame": return World.EndGame(r);
				case "iap": return Shop.Iap(r);
				case "buycard": return Shop.BuyCard(r);
				case "sellcard": return Shop.SellCard(r);
				case "auction": return Auction.Call(r);
				case "update_deck": return Decks.Update(r);
				case "load": return Decks.Load(r);
				case "update_ai_deck": return Decks.AIDeck(r);
				case "lobby": return Lobby.Call(r);
				case "friend": return Friends.Call(r);
			}
			return "Error: " + name + ".php is not served";
		}

		/// <summary>A new session for the account: a token for the URL and a key for the payloads.</summary>
		public static Session Open(Account account)
		{
			Session s = new Session();
			s.Token = Alphanumeric(24);
			s.Key = Alphanumeric(32);
			s.Account = account;
			sessions[s.Token] = s;
			return s;
		}

		static string Alphanumeric(int length)
		{
			const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < length; i++)
				b.Append(chars[random.Next(chars.Length)]);
			return b.ToString();
		}

		static string Summary(Request r)
		{
			string a = r["a"];
			if (a == "")
				a = r["action"];
			return (r.Account != null ? "[" + r.Account.Email + "] " : "") + (a != "" ? a + " " : "");
		}

		static string First(string reply)
		{
			int nl = reply.IndexOf('\n');
			string first = nl < 0 ? reply : reply.Substring(0, nl);
			return first.Length > 60 ? first.Substring(0, 60) + "..." : first;
		}

		static Aes Cipher(string key)
		{
			Aes aes = Aes.Create();
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.PKCS7;
			aes.Key = Encoding.UTF8.GetBytes(key);
			aes.IV = Encoding.UTF8.GetBytes(IV);
			return aes;
		}

		public static string Encrypt(string key, string text)
		{
			using (Aes aes = Cipher(key))
			{
				byte[] plain = Encoding.UTF8.GetBytes(text);
				return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
			}
		}

		public static string Decrypt(string key, string base64)
		{
			using (Aes aes = Cipher(key))
			{
				byte[] data = Convert.FromBase64String(base64);
				return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
			}
		}
	}
}
