// The player: plays the engine's part for the game's scripts. It builds the scene named on the
// command line (default Login), runs frames, and reads typed commands, one a line:
//   show | click TEXT | click #N | type N TEXT | tap NAME | wait S | expect TEXT | quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		const int FramesPerCommand = 60;
		const int MaxFramesAfterInput = 30 * 60 * 30;
		static readonly StringBuilder seen = new StringBuilder();

		public static int Main(string[] args)
		{
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Console.OutputEncoding = Encoding.UTF8;
			string first = args.Length > 0 ? args[0] : "Login";

			Prefabs.Register();
			EngineLoop.SceneBuilder = Scenes.Build;
			EngineLoop.SceneExists = Scenes.Exists;
			EngineLoop.LogSink = Log;
			if (!Scenes.Exists(first))
			{
				Console.Error.WriteLine("No scene named " + first + ". Scenes: " + string.Join(", ", Scenes.Names));
				return 2;
			}
			// A scene past the Loading screen gets the card bundle that the Loading screen would have
			// downloaded: a blank one.
			if (Array.IndexOf(new string[] { "login", "choose", "loading", "test" }, first.ToLowerInvariant()) < 0)
				GameManager.cardAssetBundle = new AssetBundle();
			EngineLoop.LoadFirstLevel(first);
			Frames(2);

			string line;
			while (!EngineLoop.QuitRequested && (line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("//"))
					continue;
				Console.WriteLine("> " + line);
				if (!Command(line))
					return 1;
			}
			// At the end of the input the game runs on until it quits or has nothing left to wait for.
			for (int i = 0; i < MaxFramesAfterInput && !EngineLoop.QuitRequested; i++)
			{
				EngineLoop.RunFrame();
				if (EngineLoop.CoroutineCount == 0)
					break;
			}
			EngineLoop.ApplicationQuit();
			return System.Environment.ExitCode;
		}

		static void Log(string text)
		{
			Console.WriteLine(text);
			seen.AppendLine(text);
		}

		static void Frames(int count)
		{
			for (int i = 0; i < count && !EngineLoop.QuitRequested; i++)
			{
				EngineLoop.RunFrame();
				// The screen's name as show prints it, so that expect can tell which screen is up.
				seen.AppendLine("--- " + Application.loadedLevelName + " ---");
				foreach (GUIControl c in GUI.LastControls)
					seen.AppendLine(Shown(c));
			}
		}

		// Runs one command; false when an expect failed.
		static bool Command(string line)
		{
			string verb = line;
			string rest = "";
			int space = line.IndexOf(' ');
			if (space > 0)
			{
				verb = line.Substring(0, space);
				rest = line.Substring(space + 1).Trim();
			}
			switch (verb.ToLowerInvariant())
			{
				case "show":
					Show();
					return true;
				case "expect":
					if (seen.ToString().Contains(rest))
						return true;
					Console.WriteLine("expect failed: \"" + rest + "\" was not drawn or logged");
					Show();
					return false;
				case "quit":
					EngineLoop.ApplicationQuit();
					EngineLoop.QuitRequested = true;
					return true;
				case "wait":
					float seconds;
					if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					{
						Console.WriteLine("wait takes a number of seconds");
						return true;
					}
					seen.Clear();
					Frames((int)Math.Ceiling(seconds / Time.FrameLength));
					return true;
				case "click":
					seen.Clear();
					Click(rest);
					return true;
				case "type":
					seen.Clear();
					TypeText(rest);
					return true;
				case "tap":
					seen.Clear();
					Tap(rest);
					return true;
			}
			Console.WriteLine("Unknown command. Commands: show, click TEXT, click #N, type N TEXT, tap NAME, wait S, expect TEXT, quit");
			return true;
		}

		// Printed and, like what is drawn, seen by the next expect.
		static void Print(string line)
		{
			Console.WriteLine(line);
			seen.AppendLine(line);
		}

		static void Show()
		{
			Print("--- " + Application.loadedLevelName + " ---");
			foreach (GUIControl c in GUI.LastControls)
			{
				if (c.Text.Length == 0 && c.Kind == "label")
					continue;
				Print("#" + c.Index + " [" + c.Kind + (c.Enabled ? "" : ", disabled") + "] " + Shown(c).Replace("\n", " / "));
			}
			List<KeyValuePair<string, GameObject>> taps = Tappable();
			if (taps.Count > 0)
			{
				Print("--- tap ---");
				foreach (KeyValuePair<string, GameObject> t in taps)
				{
					string about = Describe(t.Value);
					if (!about.Contains("[deck]"))
						Print(t.Key + about);
				}
			}
			// The other objects that run scripts, by name, with how many share it.
			Dictionary<string, int> others = new Dictionary<string, int>();
			foreach (GameObject go in EngineLoop.AllObjects())
				if (go.active && go.GetComponents<MonoBehaviour>().Length > 0 && !HasMouseHandler(go))
				{
					int n;
					others.TryGetValue(go.name, out n);
					others[go.name] = n + 1;
				}
			List<string> names = new List<string>();
			foreach (KeyValuePair<string, int> o in others)
				names.Add(o.Value > 1 ? o.Key + " x" + o.Value : o.Key);
			Print("--- " + names.Count + " objects --- " + string.Join(", ", names));
		}

		// A control's text; a toggle's with its value, as "Remember me (on)".
		static string Shown(GUIControl c)
		{
			return c.Kind == "toggle" ? c.Text + (c.On ? " (on)" : " (off)") : c.Text;
		}

		static void Click(string what)
		{
			List<GUIControl> controls = GUI.LastControls;
			GUIControl target = null;
			int n;
			if (what.StartsWith("#") && int.TryParse(what.Substring(1), out n))
				target = controls.Find(c => c.Index == n);
			else
			{
				target = controls.Find(c => Pressable(c) && c.Text == what)
					?? controls.Find(c => Pressable(c) && string.Equals(c.Text.Trim(), what, StringComparison.OrdinalIgnoreCase))
					?? controls.Find(c => Pressable(c) && c.Text.IndexOf(what, StringComparison.OrdinalIgnoreCase) >= 0);
			}
			if (target == null || !Pressable(target))
			{
				Console.WriteLine("no button or toggle \"" + what + "\" on the screen");
				Frames(FramesPerCommand);
				return;
			}
			int before = GUI.ClicksTaken;
			GUI.Click(target.Index, target.Text);
			Frames(FramesPerCommand);
			if (GUI.ClicksTaken == before)
				Console.WriteLine("the click on \"" + target.Text + "\" was not taken");
		}

		static bool Pressable(GUIControl c)
		{
			return (c.Kind == "button" || c.Kind == "toggle") && c.Enabled;
		}

		static void TypeText(string rest)
		{
			int space = rest.IndexOf(' ');
			int n;
			string number = space < 0 ? rest : rest.Substring(0, space);
			if (!int.TryParse(number.TrimStart('#'), out n))
			{
				Console.WriteLine("type takes a field number from show and the text");
				return;
			}
			GUIControl field = GUI.LastControls.Find(c => c.Index == n);
			if (field == null || field.Kind != "field")
			{
				Console.WriteLine("#" + n + " is not a text field");
				return;
			}
			GUI.Type(n, space < 0 ? "" : rest.Substring(space + 1));
			Frames(FramesPerCommand);
		}

		// A mouse click on the object: OnMouseDown, a frame, then OnMouseUp.
		static void Tap(string name)
		{
			GameObject go = null;
			foreach (KeyValuePair<string, GameObject> t in Tappable())
				if (t.Key == name)
					go = t.Value;
			if (go == null)
				go = GameObject.Find(name);
			if (go == null)
			{
				Console.WriteLine("no object \"" + name + "\" to tap");
				Frames(FramesPerCommand);
				return;
			}
			go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			Frames(1);
			if (go)
				go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
			Frames(FramesPerCommand - 1);
		}

		// The active objects with a mouse handler, named NAME, or NAME#k for the k-th of that name.
		static List<KeyValuePair<string, GameObject>> Tappable()
		{
			List<KeyValuePair<string, GameObject>> list = new List<KeyValuePair<string, GameObject>>();
			Dictionary<string, int> count = new Dictionary<string, int>();
			foreach (GameObject go in EngineLoop.AllObjects())
			{
				if (!go.active || !HasMouseHandler(go))
					continue;
				int k;
				count.TryGetValue(go.name, out k);
				count[go.name] = k + 1;
				list.Add(new KeyValuePair<string, GameObject>(k == 0 ? go.name : go.name + "#" + k, go));
			}
			return list;
		}

		static bool HasMouseHandler(GameObject go)
		{
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (string m in new string[] { "OnMouseDown", "OnMouseUp" })
						if (t.GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null)
							return true;
			return false;
		}

		// What a card object shows, so the player can tell the cards apart.
		static string Describe(GameObject go)
		{
			CardObject co = go.GetComponent<CardObject>();
			if (co != null && co.cardScript != null)
				return "  " + Cards.Describe(co.cardScript);
			BasicCard bc = go.GetComponent<BasicCard>();
			if (bc != null)
				return "  card " + bc.cardNumberAndSet;
			return "";
		}
	}
}
