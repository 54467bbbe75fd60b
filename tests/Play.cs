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
			// Every test plays from the same random numbers, whatever ran before it.
			UnityEngine.Random.InitState(1);
			Host.MainMenuScene.MissionSaved = missionSaved;
			Host.Program.Start();
		}

		/// <summary>From the main menu's Start button to the mission with its intro over (the year button shown).</summary>
		public static MissionManager_GR Mission()
		{
			MainMenu();
			Frames(2);
			Click("image_StartButton");
			Assert.Equal("Mission_SC", Engine.SceneName);
			Seconds(6);
			var mission = Find<MissionManager_GR>("MissionManager_GR");
			Assert.True(Drawn(mission.updatedYear.ToString()), "the year button is not drawn");
			return mission;
		}

		public static Ctrl_Earth_GR Earth => Find<Ctrl_Earth_GR>("Earth_GR");
		public static Ctrl_SpaceCenter_GR SpaceCenter => Find<Ctrl_SpaceCenter_GR>("SpaceCenter_GR");
		public static Ctrl_View_GR View => Find<Ctrl_View_GR>("MissionView_SC");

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
