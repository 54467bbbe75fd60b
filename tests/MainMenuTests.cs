/*
 * Drives the main menu through the Play helpers. Continue is hidden when no mission is saved, and
 * the two sound buttons switch the menu music volume between 0 and 1. The menu's rockets and
 * asteroids explode, and Start or Continue loads the mission scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	public class MainMenuTests
	{
		[Fact]
		public void Menu_buttons_sound_and_start()
		{
			MainMenu();
			Frames(2);
			Assert.False(Drawn("image_ContinueButton"));
			var sound = GameObject.Find("MainSound_GR").GetComponent<AudioSource>();
			Assert.Equal(0f, sound.volume);
			Click("image_SoundOff");
			Frames(1);
			Assert.Equal(1f, sound.volume);
			Click("image_SoundOn");
			Frames(1);
			Assert.Equal(0f, sound.volume);

			// Menu rockets and asteroids spawn within a few seconds and blow up on contact.
			Seconds(8);
			Assert.Contains(Engine.SceneObjects, g => g.name == "Explosion(Clone)");

			Click("image_StartButton");
			Assert.Equal("Mission_SC", Engine.SceneName);
			// Once the mission scene loads, none of the menu's rockets or asteroids are left.
			Assert.DoesNotContain(Engine.SceneObjects, g => g.name.StartsWith("RocketMain_GR") || g.name.StartsWith("AsteroidMain_GR"));
		}

		[Fact]
		public void Continue_is_drawn_only_for_a_saved_mission()
		{
			MainMenu(missionSaved: true);
			Frames(2);
			Click("image_ContinueButton");
			Assert.Equal("Mission_SC", Engine.SceneName);
		}
	}
}
