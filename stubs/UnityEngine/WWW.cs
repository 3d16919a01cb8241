// Stand-in for the Unity 3 engine: WWW (a real HTTP GET through HttpClient, which follows the
// standard http_proxy setting, or a file:// read; done when constructed), Resources (what the host
// registered, else a blank placeholder) and AssetBundle (blank textures).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		readonly string requestUrl;
		byte[] data = new byte[0];
		string failure;
		Texture2D tex;
		AudioClip clip;
		AssetBundle bundle;

		public WWW(string url)
		{
			requestUrl = url;
			try
			{
				if (url.StartsWith("file://"))
				{
					string path = url.Substring("file://".Length);
					if (File.Exists(path))
						data = File.ReadAllBytes(path);
					else
						failure = "Couldn't open file " + path;
				}
				else
				{
					HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
					data = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode)
						failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				failure = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
		}

		public string url { get { return requestUrl; } }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public string error { get { return failure; } }
		public byte[] bytes { get { return data; } }
		public string text { get { return Encoding.UTF8.GetString(data); } }
		public ThreadPriority threadPriority { get; set; }

		public Texture2D texture
		{
			get
			{
				// The downloaded bytes are never decoded: any successful request yields a blank
				// texture named after the URL, while the engine builds the texture from the image
				// data.
				if (tex == null && failure == null)
					tex = Texture2D.Blank(requestUrl);
				return tex;
			}
		}

		public AudioClip audioClip
		{
			get
			{
				if (clip == null && failure == null)
				{
					clip = new AudioClip();
					clip.name = requestUrl;
				}
				return clip;
			}
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (bundle == null && failure == null)
				{
					bundle = new AssetBundle();
					bundle.name = requestUrl;
				}
				return bundle;
			}
		}

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			// The version is ignored and nothing is cached, so each call downloads again. The
			// engine keeps versioned bundles in its cache.
			return new WWW(url);
		}

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s).Replace("%20", "+");
		}

		public static string UnEscapeURL(string s)
		{
			return Uri.UnescapeDataString(s.Replace("+", " "));
		}

		public void Dispose() { }
	}

	public class AssetBundle : Object
	{
		public Object Load(string name)
		{
			return Texture2D.Blank(name);
		}

		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		/// <summary>The host registers the prefabs and skins that the game loads by path.</summary>
		public static void Register(string path, Object asset)
		{
			asset.name = path.Substring(path.LastIndexOf('/') + 1);
			registered[path] = asset;
		}

		public static Object Load(string path)
		{
			Object o;
			if (registered.TryGetValue(path, out o))
				return o;
			return Texture2D.Blank(path);
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o;
			if (registered.TryGetValue(path, out o))
				return systemTypeInstance.IsInstanceOfType(o) ? o : null;
			if (systemTypeInstance == typeof(Material))
			{
				Material m = new Material();
				m.name = path;
				return m;
			}
			if (systemTypeInstance == typeof(AudioClip))
			{
				AudioClip c = new AudioClip();
				c.name = path;
				return c;
			}
			if (typeof(Texture).IsAssignableFrom(systemTypeInstance))
				return Texture2D.Blank(path);
			return null;
		}
	}
}
