/*
 * Checks the mission clock, the ways a mission ends and the pause menu by playing through the Play
 * helpers. Each Mission call starts again from the main menu. Sixty simulated seconds add one
 * year, and the level follows the year one frame after the year is set. The year button opens a
 * menu that sets the time scale to 0. Back, Restart and Home each leave that menu, and Escape
 * quits to the main menu.
 */
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class MissionClockTests
	{
		[Fact]
		public void Year_runs_each_minute_and_levels_follow()
		{
			var mission = Mission();
			int year = mission.updatedYear;
			Seconds(60);
			Assert.Equal(year + 1, mission.updatedYear);
			Assert.Equal(1, mission.currentLevel);
			// Setting the year directly skips the wait, and the level is recomputed on the next
			// frame: 2095 gives level 2 and 2140 gives level 4.
			mission.updatedYear = 2095;
			Frames(1);
			Assert.Equal(2, mission.currentLevel);
			mission.updatedYear = 2140;
			Frames(1);
			Assert.Equal(4, mission.currentLevel);
		}

		[Fact]
		public void Year_stops_while_menu_open_or_colony_war()
		{
			var mission = Mission();
			int year = mission.updatedYear;
			Click(year.ToString());
			Seconds(70);
			Assert.Equal(year, mission.updatedYear);
			Click("button_Back");
			// With the menu closed, a colony war flag of 1 still keeps the year from advancing.
			SpaceCenter.colonyWarOn = 1;
			Seconds(70);
			Assert.Equal(year, mission.updatedYear);
		}

		[Fact]
		public void F11_succeeds_and_F12_fails()
		{
			var mission = Mission();
			Press(KeyCode.F11);
			Assert.Equal(1, mission.missionSuccess);
			Assert.Equal(1, mission.missionEnded);
			Assert.True(Drawn("image_MissionSuccess"));

			// A second Mission call replays from the main menu, so the failure is checked on a
			// fresh mission.
			mission = Mission();
			Press(KeyCode.F12);
			Assert.Equal(1, mission.missionFail);
			Assert.True(Drawn("image_MissionFailed"));
		}

		[Fact]
		public void No_population_fails_the_mission()
		{
			var mission = Mission();
			Earth.population_EAR = 0;
			Frames(2);
			Assert.Equal(1, mission.missionFail);
			Assert.Equal(1, mission.missionEnded);
		}
	}

	public class PauseMenuTests
	{
		[Fact]
		public void Menu_pauses_and_its_buttons_work()
		{
			MainMenu();
			Frames(2);
			Click("image_StartButton");
			Frames(2);
			Assert.True(Shows("MENU"));
			var mission = Mission();
			Click(mission.updatedYear.ToString());
			Frames(1);
			Assert.True(Find<MissionClientUI_GR>("MissionClientUI_GR").menuOn);
			Assert.Equal(0f, Time.timeScale);

			var music = Find<AudioManager_GR>("AudioManager_GR");
			Assert.False(music.soundOn);
			Click("button_BGMOn");
			Frames(1);
			Assert.True(music.soundOn);
			Assert.True(Drawn("button_BGMOff"));

			Click("button_Back");
			Frames(1);
			Assert.False(Find<MissionClientUI_GR>("MissionClientUI_GR").menuOn);
			Assert.Equal(1f, Time.timeScale);

			Click(mission.updatedYear.ToString());
			Frames(1);
			Click("button_Restart");
			Assert.Equal("Mission_SC", Engine.SceneName);
			Frames(1);
			// Restart brings the year back to 2050.
			Assert.Equal(2050, Find<MissionManager_GR>("MissionManager_GR").updatedYear);

			mission = Mission();
			Click(mission.updatedYear.ToString());
			Frames(1);
			Click("button_Home");
			Assert.Equal("MainMenu_SC", Engine.SceneName);

			Mission();
			Press(KeyCode.Escape);
			Assert.Equal("MainMenu_SC", Engine.SceneName);
		}
	}
}
