using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Plays the game as the host does: scenes from its builders, input through the engine stand-in.</summary>
	public static class Play
	{
		public static void MainMenu(bool missionSaved = false)
		{
			Host.MainMenuScene.MissionSaved = missionSaved;
			Host.Program.Start();
		}

		public static void Frames(int n) => Engine.Step(n);
		public static void Seconds(float s) => Engine.Step((int)(s * 60));

		public static void Click(string name)
		{
			Assert.True(Host.Program.Click(name), "no button " + name + " drawn");
			Engine.Step(1);
		}

		public static void Press(KeyCode k) { Input.Press(k); Engine.Step(2); }

		public static bool Drawn(string name) => GUI.LastFrame.Any(d => d.Name == name);
		public static bool Shows(string text) => GUI.LastFrame.Any(d => d.text != null && d.text.Contains(text));

		public static T Find<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();
	}
}
