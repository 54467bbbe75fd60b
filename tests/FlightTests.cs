using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static Tests.Play;
using static Tests.Flight;

namespace Tests
{
	/// <summary>Flying the player's units: launch, keys, on-screen buttons, camera, Home (job 6).</summary>
	public class FlightTests
	{
		public FlightTests() => ReleaseKeys();

		[Fact]
		public void Unit_button_Space_keys_and_camera_fly_a_satellite()
		{
			Mission();
			var sc = SpaceCenter;
			Assert.Equal(3, sc.numSatellite);
			Click("image_SatelliteButtonSmall");
			Assert.Equal(1, sc.signal_SatelliteOn);

			// Space asks for a launch; the space center launches it the next frame from SCLauncher.
			Input.Press(KeyCode.Space);
			Frames(1);
			Assert.Empty(Satellites);
			Frames(1);
			Assert.Equal(2, sc.numSatellite);
			var sat = Satellites.Single();
			Assert.Equal(GameObject.Find("SCLauncher").transform.position, sat.transform.position);
			Frames(1);
			Assert.Equal(-1, View.viewPosition);
			AssertCameraOn(sat.transform.position);

			float fuel = sat.fuelForRocket, turn = sat.transform.eulerAngles.z;
			Hold(KeyCode.S, 6);
			Assert.Equal(turn + 30, sat.transform.eulerAngles.z, 1);
			Hold(KeyCode.D, 2);
			Assert.Equal(turn + 20, sat.transform.eulerAngles.z, 1);
			Assert.Equal(fuel - 0.8f, sat.fuelForRocket, 2);

			// Past its first 0.8 s, when the launch speed is no longer forced, V boosts it.
			Frames(36);
			float speed = sat.m_rigidbody.velocity.magnitude;
			Input.Hold(KeyCode.V);
			Frames(30);
			Assert.Equal(1, sc.signal_BoosterButtonPressed);
			Assert.True(sat.booster.activeSelf);
			Assert.True(sat.m_rigidbody.velocity.magnitude > speed + 2, "the booster did not speed the satellite up");
			Assert.Equal(fuel - 0.8f - 0.6f, sat.fuelForRocket, 2);
			Input.Release(KeyCode.V);
			Frames(1);
			Assert.Equal(0, sc.signal_BoosterButtonPressed);

			// A second satellite takes the camera; N gives it back to the first.
			Press(KeyCode.Space);
			Frames(1);
			var second = Satellites.Single(s => s != sat);
			Assert.Equal(second.idNum, sc.viewNum);
			Press(KeyCode.N);
			Assert.Equal(sat.idNum, sc.viewNum);
			AssertCameraOn(sat.transform.position);

			Press(KeyCode.H);
			Assert.Equal(0, View.viewPosition);
			AssertCameraOn(Earth.transform.position);
			Press(KeyCode.H);
			Assert.Equal(-1, View.viewPosition);
			Click("image_HomeButtonPressed");
			Frames(1);
			Assert.Equal(0, View.viewPosition);
		}

		[Fact]
		public void On_screen_buttons_launch_boost_switch_and_turn_while_held()
		{
			Mission();
			var sc = SpaceCenter;
			var mission = Find<MissionManager_GR>("MissionManager_GR");
			Click("image_SatelliteButtonSmall");
			Push("LaunchButton");
			Frames(2);
			var sat = Satellites.Single();
			Assert.Equal(2, sc.numSatellite);
			Frames(1);

			float fuel = sat.fuelForRocket, turn = sat.transform.eulerAngles.z;
			Assert.True(EventSystem.PointerDown("TurnLeftButton"));
			Frames(5);
			Assert.True(mission.turnLeftOn);
			Assert.True(EventSystem.PointerUp("TurnLeftButton"));
			Frames(5);
			Assert.False(mission.turnLeftOn);
			Assert.Equal(turn + 15, sat.transform.eulerAngles.z, 1);
			Assert.True(EventSystem.PointerDown("TurnRightButton"));
			Frames(2);
			Assert.True(EventSystem.PointerUp("TurnRightButton"));
			Frames(1);
			Assert.Equal(turn + 9, sat.transform.eulerAngles.z, 1);
			Assert.Equal(fuel - 0.35f, sat.fuelForRocket, 2);

			var boosterSound = sc.gameObject.GetComponents<AudioSource>().Single(a => a.clip == sc.boosterSoundClip);
			Assert.True(EventSystem.PointerDown("BoosterButton"));
			Frames(3);
			Assert.Equal(1, sc.signal_BoosterButtonPressed);
			Assert.True(sat.booster.activeSelf);
			Assert.True(boosterSound.isPlaying);
			Assert.True(EventSystem.PointerUp("BoosterButton"));
			Frames(1);
			Assert.Equal(0, sc.signal_BoosterButtonPressed);
			Assert.False(boosterSound.isPlaying);

			Push("LaunchButton");
			Frames(2);
			Assert.Equal(Satellites.Single(s => s != sat).idNum, sc.viewNum);
			Push("NextUnitButton");
			Assert.Equal(sat.idNum, sc.viewNum);
		}

		[Fact]
		public void Hidden_on_screen_buttons_do_nothing()
		{
			Mission();
			var sc = SpaceCenter;
			// Booster and next-unit show only while a unit is followed.
			Assert.False(EventSystem.PointerDown("BoosterButton"));
			Assert.Equal(0, sc.signal_BoosterButtonPressed);

			Click("image_SatelliteButtonSmall");
			Press(KeyCode.T);
			Assert.False(EventSystem.PointerDown("LaunchButton"));
			Assert.False(EventSystem.PointerDown("TurnLeftButton"));
			Frames(2);
			Assert.Empty(Satellites);
			Assert.Equal(3, sc.numSatellite);

			// Home closes the production panel and the launch button is back.
			Press(KeyCode.H);
			Push("LaunchButton");
			Frames(2);
			Assert.Single(Satellites);
		}

		[Fact]
		public void Empty_stock_disarms_and_launches_nothing()
		{
			Mission();
			var sc = SpaceCenter;
			Click("image_SatelliteButtonSmall");
			for (int i = 0; i < 3; i++) Press(KeyCode.Space);
			Frames(1);
			Assert.Equal(0, sc.numSatellite);
			Assert.Equal(0, sc.signal_SatelliteOn);
			var launched = Satellites.ToList();
			Assert.Equal(3, launched.Count);

			Home();
			Click("image_SatelliteButtonSmall");
			Assert.Equal(0, sc.signal_SatelliteOn);
			Press(KeyCode.Space);
			Frames(1);
			Assert.Equal(0, sc.numSatellite);
			Assert.DoesNotContain(Satellites, s => !launched.Contains(s));
		}

		[Fact]
		public void Home_follows_the_first_unit_from_Earth_and_closes_production()
		{
			Mission();
			var sc = SpaceCenter;
			Click("image_SatelliteButtonSmall");
			Press(KeyCode.Space);
			Press(KeyCode.Space);
			Frames(1);
			var first = Satellites.OrderBy(s => s.idNum).First();
			Press(KeyCode.H);
			Assert.Equal(0, View.viewPosition);

			// From Earth's view, Home follows the lowest registered unit.
			Press(KeyCode.H);
			Assert.Equal(-1, View.viewPosition);
			Assert.Equal(first.idNum, sc.viewNum);
			AssertCameraOn(first.transform.position);

			// With the production panel open, Home closes it and stays on Earth.
			Press(KeyCode.H);
			Press(KeyCode.T);
			Assert.Equal(1, Earth.signal_RocketProductionOn);
			Press(KeyCode.H);
			Assert.Equal(0, View.viewPosition);
			Assert.Equal(0, Earth.signal_RocketProductionOn);
		}
	}

	/// <summary>Satellites going into orbit and what each body unlocks (job 7).</summary>
	public class OrbitTests
	{
		public OrbitTests() => ReleaseKeys();

		[Fact]
		public void Satellite_flown_to_the_Moon_orbits_and_unlocks_the_nuclear_missile()
		{
			Mission();
			var sc = SpaceCenter;
			float funds = Earth.numSDF_EAR;
			int stations = Earth.numSAT_EAR;
			var sat = LaunchSatellite();
			FlyToMoon(sat);

			Assert.False(sat, "the satellite did not go into orbit");
			Frames(1);
			Assert.Equal(6, sc.numSatelliteOnMoon);
			Assert.Equal(1, sc.signal_NuclearMissileIsAvailable);
			Assert.Equal(1, sc.signal_isActivatedMoon);
			Assert.Equal(funds + 200, Earth.numSDF_EAR);
			Assert.Equal(stations + 1, Earth.numSAT_EAR);
			Assert.Equal(1, View.viewPosition);
			AssertCameraOn(GameObject.Find("Moon_GR").transform.position);
		}

		[Fact]
		public void Satellite_in_each_band_unlocks_its_body()
		{
			var bodies = new (string name, float radius, int view, float funds, System.Func<Ctrl_SpaceCenter_GR, int> unlock)[]
			{
				("Mercury_GR", 8, 4, 150, s => s.signal_MultipleRocketIsAvailable),
				("Venus_GR", 10, 2, 200, s => s.signal_DetectorIsAvailable),
				("Mars_GR", 8, 3, 350, s => s.signal_TransporterIsAvailable),
				("Jupiter_GR", 15, 5, 480, s => s.signal_JUPAvail),
				("Saturn_GR", 20, 6, 450, s => s.signal_SATAvail),
				("Uranus_GR", 9, 7, 350, s => s.signal_URAAvail),
				("Neptune_GR", 9, 8, 370, s => s.signal_NEPAvail),
				("Sun_GR", 18, 9, 0, s => s.signal_SolarPowerIsAvailble),
			};
			Mission();
			foreach (var b in bodies)
			{
				if (SpaceCenter.numSatellite == 0) Mission();
				else Home();
				var sc = SpaceCenter;
				Assert.Equal(0, b.unlock(sc));
				var sat = LaunchSatellite();
				float funds = Earth.numSDF_EAR;
				var body = GameObject.Find(b.name).transform.position;
				// Started in the band above the body, heading along the band away from Earth's side (the
				// jump from Earth then does not sweep through what the satellite may spawn ahead of it).
				sat.transform.position = body + new Vector3(0, b.radius, 0);
				sat.transform.rotation = Quaternion.Euler(0, 0, body.x < Earth.transform.position.x ? 90 : -90);
				Frames(2);
				Assert.False(sat, b.name + ": the satellite did not go into orbit");
				Assert.Equal(1, b.unlock(sc));
				Assert.Equal(funds + b.funds, Earth.numSDF_EAR);
				Assert.Equal(b.view, View.viewPosition);
				AssertCameraOn(body);
			}
			Assert.Equal(1, Find<Ctrl_Sun_GR>("Sun_GR").signal_SolarPowerStationOn);
		}

		[Fact]
		public void Satellite_heading_at_a_body_or_inside_a_ring_does_not_orbit()
		{
			Mission();
			var sc = SpaceCenter;
			int stations = Earth.numSAT_EAR;
			var sat = LaunchSatellite();
			// Straight at Mars: it falls in and explodes.
			sat.transform.position = GameObject.Find("Mars_GR").transform.position + new Vector3(0, 8, 0);
			sat.transform.rotation = Quaternion.Euler(0, 0, 180);
			Frames(150);
			Assert.Equal(0, sc.signal_TransporterIsAvailable);
			Assert.Equal(1, sat.signal_ObjectDestroyed);

			// Tangent, but inside Jupiter's ring (11 to 20).
			Home();
			sat = LaunchSatellite();
			sat.transform.position = GameObject.Find("Jupiter_GR").transform.position + new Vector3(0, 9, 0);
			sat.transform.rotation = Quaternion.Euler(0, 0, -90);
			Frames(2);
			Assert.Equal(0, sc.signal_JUPAvail);
			Assert.Equal(stations, Earth.numSAT_EAR);
		}
	}

	/// <summary>The tutorial of a new mission (job 19).</summary>
	public class TutorialTests
	{
		public TutorialTests() => ReleaseKeys();

		[Fact]
		public void Tutorial_runs_from_step_0_to_6_showing_its_text()
		{
			Mission();
			var tutorial = Find<Tutorial_GR>("Tutorial_GR");
			Assert.Equal(0, tutorial.tutorialProcess);
			Assert.True(Shows("Touch the Satellite Rocket"));

			Click("image_SatelliteButtonSmall");
			Frames(1);
			Assert.Equal(1, tutorial.tutorialProcess);
			Assert.True(Shows("Launch the Rocket"));

			Press(KeyCode.Space);
			Frames(1);
			Assert.Equal(2, tutorial.tutorialProcess);
			Assert.True(Shows("Guide the rocket to Moon"));

			FlyToMoon(Satellites.Single());
			Frames(1);
			Assert.Equal(3, tutorial.tutorialProcess);
			Assert.True(Shows("Touch the Home Button"));

			Click("image_HomeButtonPressed");
			Frames(1);
			Assert.Equal(4, tutorial.tutorialProcess);
			Assert.True(Shows("Touch the Earth"));

			Click("image_TransparentButton");
			Frames(1);
			Assert.Equal(5, tutorial.tutorialProcess);
			Assert.True(Shows("Good luck"));

			Seconds(11);
			Assert.Equal(5, tutorial.tutorialProcess);
			Seconds(1.1f);
			Assert.Equal(6, tutorial.tutorialProcess);
			Assert.False(Shows("Tutorial"));
			Assert.False(Shows("Good luck"));
		}

		[Fact]
		public void Tutorial_moves_only_on_its_own_step()
		{
			Mission();
			var tutorial = Find<Tutorial_GR>("Tutorial_GR");
			// A launch request before the satellite step is used up, not kept for step 1.
			Press(KeyCode.Space);
			Click("image_SatelliteButtonSmall");
			Frames(2);
			Assert.Equal(1, tutorial.tutorialProcess);

			// Home and Earth only count at their own steps.
			Click("image_HomeButton");
			Frames(1);
			Press(KeyCode.H);
			Click("image_TransparentButton");
			Frames(1);
			Assert.Equal(1, tutorial.tutorialProcess);

			Press(KeyCode.H);
			Push("LaunchButton");
			Frames(2);
			Assert.Equal(2, tutorial.tutorialProcess);
		}
	}

	/// <summary>Helpers for flying: satellites in the scene, on-screen buttons, keys held for frames.</summary>
	static class Flight
	{
		public static System.Collections.Generic.IEnumerable<Ctrl_SatelliteRocket_GR> Satellites => Engine.FindAll<Ctrl_SatelliteRocket_GR>();

		/// <summary>Presses and lets go an on-screen button that ControlOnOff_SC shows.</summary>
		public static void Push(string button)
		{
			Assert.True(EventSystem.PointerDown(button), button + " is not shown");
			EventSystem.PointerUp(button);
		}

		/// <summary>Lets go the keys these tests hold, in case a failed test left one down.</summary>
		public static void ReleaseKeys()
		{
			foreach (var k in new[] { KeyCode.S, KeyCode.D, KeyCode.V }) Input.Release(k);
		}

		/// <summary>H back to Earth's view, and the frames the unit buttons take to slide in.</summary>
		public static void Home()
		{
			if (View.viewPosition != 0) Press(KeyCode.H);
			Frames(20);
		}

		/// <summary>Holds a key for n frames, then lets it go.</summary>
		public static void Hold(KeyCode k, int n)
		{
			Input.Hold(k);
			Frames(n);
			Input.Release(k);
			Frames(1);
		}

		/// <summary>From Earth's view: arms a satellite if needed, launches it and lets it start.</summary>
		public static Ctrl_SatelliteRocket_GR LaunchSatellite()
		{
			if (SpaceCenter.signal_SatelliteOn == 0) Click("image_SatelliteButtonSmall");
			var before = Satellites.ToList();
			Press(KeyCode.Space);
			Frames(1);
			return Satellites.Single(s => !before.Contains(s));
		}

		/// <summary>Boosts (V) toward the Moon, then turns (S) across its band so that it goes into orbit.</summary>
		public static void FlyToMoon(Ctrl_SatelliteRocket_GR sat)
		{
			var moon = GameObject.Find("Moon_GR").transform.position;
			Input.Hold(KeyCode.V);
			for (int i = 0; i < 300 && sat && Vector3.Distance(sat.transform.position, moon) > 11; i++) Frames(1);
			Input.Release(KeyCode.V);
			Input.Hold(KeyCode.S);
			for (int i = 0; i < 120 && sat; i++) Frames(1);
			Input.Release(KeyCode.S);
			Frames(1);
		}

		public static void AssertCameraOn(Vector3 p)
		{
			var c = View.transform.position;
			Assert.True(Mathf.Abs(c.x - p.x) < 0.3f && Mathf.Abs(c.y - p.y) < 0.3f, $"camera at {c}, not over {p}");
		}
	}
}
