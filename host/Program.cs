using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Host
{
	/// <summary>
	/// The start of the game: registers the scene builders, loads MainMenu_SC and runs frames, reading
	/// one command a line from standard input (see README.md).
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			Engine.SceneLoaded += name => Console.WriteLine("scene " + name);
			// Like the editor's console, exceptions in scripts are printed and the game goes on.
			Debug.quiet = false;
			Start();
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0) continue;
				if (words[0] == "quit") break;
				try { Console.WriteLine(Run(words)); }
				catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine("? " + line); }
			}
		}

		/// <summary>Registers the scenes and loads the first one, as the engine does at launch.</summary>
		public static void Start()
		{
			Engine.RegisterScene("MainMenu_SC", MainMenuScene.Build);
			Engine.RegisterScene("Mission_SC", MissionScene.Build);
			Time.timeScale = 1;
			Input.Clear();
			Engine.LoadScene("MainMenu_SC");
		}

		public static string Run(string[] w)
		{
			switch (w[0])
			{
				case "step": Engine.Step(w.Length > 1 ? int.Parse(w[1]) : 1); return "frame " + Engine.FrameCount;
				case "press": Input.Press(Key(w[1])); return "ok";
				case "hold": Input.Hold(Key(w[1])); return "ok";
				case "release": Input.Release(Key(w[1])); return "ok";
				case "click": return Click(string.Join(" ", w.Skip(1))) ? "ok" : "no button " + string.Join(" ", w.Skip(1));
				case "tap": Input.Click(float.Parse(w[1]), float.Parse(w[2])); return "ok";
				// One finger at a GUI point (origin top left) that moved by DX DY pixels (down positive) since the last frame, for the next frame.
				case "drag": Input.SetTouches(new Touch { position = new Vector2(float.Parse(w[1]), Screen.height - float.Parse(w[2])), deltaPosition = new Vector2(float.Parse(w[3]), -float.Parse(w[4])), phase = TouchPhase.Moved }); return "ok";
				case "button": return EventSystem.PointerDown(w[1]) && EventSystem.PointerUp(w[1]) ? "ok" : "no button " + w[1] + " shown";
				case "buttondown": return EventSystem.PointerDown(w[1]) ? "ok" : "no button " + w[1] + " shown";
				case "buttonup": return EventSystem.PointerUp(w[1]) ? "ok" : "no button " + w[1] + " shown";
				case "screen": return string.Join("\n", GUI.LastFrame.Select(d => d.ToString()));
				default: return "? " + string.Join(" ", w);
			}
		}

		public static KeyCode Key(string name)
		{
			if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
			if (Enum.TryParse<KeyCode>(name, true, out var k)) return k;
			throw new FormatException(name);
		}

		/// <summary>Clicks the middle of the button that the last frame drew with this texture or text.</summary>
		public static bool Click(string name)
		{
			var b = GUI.LastFrame.LastOrDefault(d => d.kind == "button" && d.Name == name);
			if (b == null) return false;
			Input.Click(b.rect.x + b.rect.width / 2, b.rect.y + b.rect.height / 2);
			return true;
		}
	}
}
