using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;
using static Tests.Weapons;

namespace Tests
{
	/// <summary>Helpers for the weapon, fleet and battery tests: launching from the unit panel, counting shots, watching spawns.</summary>
	static class Weapons
	{
		public static int Count(string name) => Engine.SceneObjects.Count(g => g.name == name);

		/// <summary>Home (H) brings back the unit panel, which slides away while the camera follows a unit.</summary>
		public static void Home(string button)
		{
			for (int i = 0; i < 3 && !GUI.LastFrame.Any(d => d.kind == "button" && d.Name == button); i++)
			{
				if (View.viewPosition != 0) Press(KeyCode.H);
				Frames(20);
			}
		}

		/// <summary>Selects a unit by its panel button (the small texture while not selected) and launches it with Space.</summary>
		public static void Launch(string button, string destination = null)
		{
			Home(button);
			Assert.True(GUI.LastFrame.Any(d => d.kind == "button" && d.Name == button), $"no button {button} (view {View.viewPosition})");
			Click(button);
			if (destination != null)
			{
				Frames(1);
				Click(destination);
			}
			Press(KeyCode.Space);
		}

		/// <summary>Flies a satellite into the Moon's band (launch, a short turn with S): the Moon unlocks the nuclear missile and Earth's battery.</summary>
		public static void SatelliteToMoon()
		{
			Launch("image_SatelliteButtonSmall");
			Frames(30);
			Input.Hold(KeyCode.S);
			Frames(10);
			Input.Release(KeyCode.S);
			Seconds(3);
			Assert.Equal(1, SpaceCenter.signal_NuclearMissileIsAvailable);
		}

		/// <summary>Runs frames and reports each new object with one of the names, with the funds change of its frame.</summary>
		public static void Watch(int frames, Action<GameObject, float> spawned, params string[] names)
		{
			var seen = new HashSet<GameObject>(Engine.SceneObjects.Where(g => names.Contains(g.name)));
			for (int i = 0; i < frames; i++)
			{
				float funds = Earth.numSDF_EAR;
				Frames(1);
				foreach (var g in Engine.SceneObjects.Where(g => names.Contains(g.name) && seen.Add(g)).ToList())
					spawned(g, Earth.numSDF_EAR - funds);
			}
		}

		/// <summary>
		/// One frame of flying a unit into a moving target as a player would: S and D turn it toward the
		/// course that closes on the target, V boosts while on that course. Earth and the Moon are passed
		/// wide by aiming beside them while they stand in the way.
		/// </summary>
		public static void SteerInto(Transform unit, Transform target, float speed)
		{
			var body = target.GetComponent<Rigidbody>();
			SteerTo(unit, target.position, body != null ? body.velocity : Vector3.zero, speed);
		}

		/// <summary>One frame of steering toward a point that moves with the given velocity.</summary>
		public static void SteerTo(Transform unit, Vector3 target, Vector3 targetVelocity, float speed)
		{
			var aim = target;
			foreach (var name in new[] { "Earth_GR", "Moon_GR" })
			{
				var body = GameObject.Find(name).transform.position;
				Vector3 to = aim - unit.position, off = body - unit.position;
				float along = Vector3.Dot(off, to.normalized);
				var miss = off - to.normalized * along;
				if (along > 0 && along < to.magnitude && miss.magnitude < 6)
					aim = body - (miss.magnitude > 0.01f ? miss.normalized : Vector3.Cross(to, Vector3.forward).normalized) * 8;
			}
			var rel = aim - unit.position;
			rel.z = 0;
			var want = (aim == target ? targetVelocity : Vector3.zero) + rel.normalized * Mathf.Min(speed, 5 + rel.magnitude * 2);
			var push = want - unit.GetComponent<Rigidbody>().velocity;
			var up = unit.up;
			float angle = Mathf.Atan2(up.x * push.y - up.y * push.x, up.x * push.x + up.y * push.y) * Mathf.Rad2Deg;
			if (angle > 10) Input.Hold(KeyCode.S); else Input.Release(KeyCode.S);
			if (angle < -10) Input.Hold(KeyCode.D); else Input.Release(KeyCode.D);
			if (Mathf.Abs(angle) < 30 && push.magnitude > 1) Input.Hold(KeyCode.V); else Input.Release(KeyCode.V);
			Frames(1);
		}

		/// <summary>Lets go of the steering keys for a frame.</summary>
		public static void LetGo()
		{
			Release();
			Frames(1);
		}

		/// <summary>Lets go of the keys that steering holds (a test that stopped half way may have left them down).</summary>
		public static void Release()
		{
			foreach (var k in new[] { KeyCode.S, KeyCode.D, KeyCode.V, KeyCode.R }) Input.Release(k);
		}

		/// <summary>The mission from the main menu's Start button, with no key left down.</summary>
		public static MissionManager_GR Start()
		{
			Release();
			return Mission();
		}

		public static List<Ctrl_EnemyMissile_GR> EnemyMissiles => Engine.FindAll<Ctrl_EnemyMissile_GR>().Where(m => m.signal_ObjectDestroyed == 0).ToList();
	}

	public class WeaponsTests
	{
		[Fact]
		public void Weapons_fire_their_bursts_radar_marks_and_a_hit_pays()
		{
			var mission = Start();
			// Asteroids start after 2050: the first one comes 41 s after the new year.
			mission.updatedYear = 2051;
			float newYear = Time.time;
			var sc = SpaceCenter;
			// The satellites of the Moon, Mercury, Venus, Jupiter and Saturn have unlocked these (the
			// Moon's also Earth's battery, which keeps a detector's stray asteroid off Earth).
			sc.signal_NuclearMissileIsAvailable = 1;
			sc.signal_MultipleRocketIsAvailable = 1;
			sc.signal_DetectorIsAvailable = 1;
			sc.signal_JUPAvail = 1;
			sc.signal_SATAvail = 1;
			Press(KeyCode.I);

			int rockets = sc.numMultipleRocket;
			Launch("image_MultipleRocketButtonSmall");
			Frames(10);
			Assert.Equal(rockets - 1, sc.numMultipleRocket);
			Assert.Equal(5 + 1, Count("MultipleRocket_GR(Clone)"));
			// At level 1 the rockets carry none of their added rockets.
			Assert.Equal(5 + 1, Engine.FindAll<Ctrl_MultipleRocket_GR>().Count(r => r.gameObject.activeInHierarchy));

			Launch("image_DispersionProjectileButtonSmall");
			Frames(2);
			Click("image_SetDispersion");
			Assert.Equal(18, Count("SubDP_GR(Clone)"));

			Launch("image_DetectorButtonSmall");
			Frames(2);
			Click("image_SpaceMine");
			Click("image_SpaceMine");
			Assert.Equal(2, Count("SpaceMine_GR(Clone)"));

			int guns = sc.numLaserGun;
			Launch("image_LaserGunButtonSmall");
			Frames(15);
			Assert.Equal(guns - 1, sc.numLaserGun);
			Assert.Equal(8 + 2 * 1, Count("LaserGun_GR(Clone)"));
			Seconds(1.5f);
			Input.Hold(KeyCode.R);
			Frames(20);
			Input.Release(KeyCode.R);
			Frames(1);
			Assert.Equal(8 + 2 * 1, Count("LaserGun_GR(Clone)"));
			Assert.Equal(guns - 1, sc.numLaserGun);

			// A detector (at level 6: fuel and radar range) goes out just before the asteroid comes
			// and flies at it: the radar marks it while it is still beyond Earth's own 79.
			Press(KeyCode.U);
			Seconds(39 - (Time.time - newYear));
			Launch("image_DetectorButtonSmall");
			Frames(1);
			var detector = Engine.FindAll<Ctrl_Detector_GR>().Last();
			Ctrl_Asteroid_GR asteroid = null;
			for (int i = 0; i < 600 && asteroid == null; i++)
			{
				SteerTo(detector.transform, Earth.transform.position + new Vector3(12, 0, 0), Vector3.zero, 10);
				asteroid = Engine.FindAll<Ctrl_Asteroid_GR>().FirstOrDefault(a => a.name != "AsteroidOneTime_GR(Clone)");
			}
			Assert.NotNull(asteroid);
			Assert.Equal(0, asteroid.signal_IamDetected);
			for (int i = 0; i < 400 && asteroid.signal_IamDetected == 0 && detector.signal_ObjectDestroyed == 0; i++)
				SteerInto(detector.transform, asteroid.transform, 60);
			Assert.Equal(1, asteroid.signal_IamDetected);
			Assert.True(Vector3.Distance(asteroid.transform.position, Earth.transform.position) > 79, "marked by Earth, not by the radar");

			// Then a dispersion projectile is flown at it and split next to it (unless the detector
			// has already rammed it): the hit destroys the asteroid and pays its bounty.
			var gains = new List<float>();
			void Paying(Action play)
			{
				float funds = Earth.numSDF_EAR;
				play();
				if (Earth.numSDF_EAR > funds) gains.Add(Earth.numSDF_EAR - funds);
			}
			Paying(LetGo);
			if (asteroid.signal_ObjectDestroyed == 0)
			{
				Paying(() => Launch("image_DispersionProjectileButtonSmall"));
				var dp = Engine.FindAll<Ctrl_DispersionProjectile>().Last();
				for (int i = 0; i < 900 && asteroid.signal_ObjectDestroyed == 0 && dp.signal_ObjectDestroyed == 0; i++)
				{
					if (Vector3.Distance(dp.transform.position, asteroid.transform.position) < 2.5f && Drawn("image_SetDispersion"))
					{
						Paying(() => Click("image_SetDispersion"));
						break;
					}
					Paying(() => SteerInto(dp.transform, asteroid.transform, 40));
				}
				Paying(LetGo);
			}
			for (int i = 0; i < 30; i++) Paying(() => Frames(1));
			Assert.Equal(1, asteroid.signal_ObjectDestroyed);
			// The detector's ram pays 5, the projectile and each of its parts 25.
			Assert.Contains(gains, g => Math.Abs(g - 5) < 0.01f || Math.Abs(g / 25 - Mathf.Round(g / 25)) < 0.001f);
		}
	}

	public class WeaponRulesTests
	{
		[Fact]
		public void A_burst_grows_with_the_level_and_carries_added_rockets_above_level_3()
		{
			Start();
			var sc = SpaceCenter;
			sc.signal_MultipleRocketIsAvailable = 1;
			Press(KeyCode.I);
			Press(KeyCode.U);
			int rockets = sc.numMultipleRocket;

			Launch("image_MultipleRocketButtonSmall");
			Frames(20);
			Assert.Equal(rockets - 1, sc.numMultipleRocket);
			Assert.Equal(5 + 6, Count("MultipleRocket_GR(Clone)"));
			// Each rocket of the burst carries all six added rockets, none lost at the launcher.
			Seconds(1);
			Assert.Equal(11 * 7, Engine.FindAll<Ctrl_MultipleRocket_GR>().Count(r => r.gameObject.activeInHierarchy && r.signal_ObjectDestroyed == 0));
		}
	}

	public class FleetTests
	{
		static int ActiveEscorts(GameObject formation) => Engine.FindAll<Ctrl_SpaceInterceptor_GR>().Count(e => e.transform.root == formation.transform && e.gameObject.activeInHierarchy);

		[Fact]
		public void Fleet_attacks_a_rebel_colony_and_the_battleship_comes_home()
		{
			Start();
			var sc = SpaceCenter;
			var moon = Find<Ctrl_Moon_GR>("Moon_GR");
			Press(KeyCode.Alpha8);
			Press(KeyCode.I);
			Press(KeyCode.U);
			Press(KeyCode.P);
			Assert.Equal(1, moon.signal_IsRebel);
			float military = moon.milPower_MOO;

			int fleets = sc.numSpaceFleet;
			Launch("image_SpaceFleetButtonSmall", "image_MoonDestination_NotSelected");
			Frames(2);
			Assert.Equal(fleets - 1, sc.numSpaceFleet);
			var fleet = GameObject.Find("SpaceFleet_GR(Clone)");
			Assert.Equal(sc.launcherSpace.position, fleet.transform.position);
			Assert.Equal(6, ActiveEscorts(fleet));
			Seconds(4);
			Assert.True(Count("EscortLaserGun_GR(Clone)") > 0, "the fleet fired no laser");
			Assert.True(moon.milPower_MOO < military - 10, "the rebel Moon's military was not lowered");

			int battleships = sc.numSpaceBattleship;
			Launch("image_SpaceBattleshipButtonSmall");
			Frames(2);
			Assert.Equal(battleships - 1, sc.numSpaceBattleship);
			var armada = GameObject.Find("SpaceBattleship_GR(Clone)");
			Assert.Equal(sc.launcherSpace.position, armada.transform.position);
			Assert.Equal(9, ActiveEscorts(armada));
			var battleship = armada.GetComponentInChildren<Ctrl_SpaceBattleship_GR>();
			Frames(20);
			Click("image_ReturnToBaseButton");
			Assert.Equal(1, battleship.signal_ReturnToBase);
			for (int i = 0; i < 10 && battleship; i++) Seconds(0.5f);
			Assert.False(battleship, "the battleship did not come home");
			Assert.Equal(battleships, sc.numSpaceBattleship);
		}
	}

	public class FleetRulesTests
	{
		static Ctrl_SpaceBattleship_GR LaunchBattleship()
		{
			Start();
			Press(KeyCode.Alpha8);
			Press(KeyCode.I);
			Launch("image_SpaceBattleshipButtonSmall");
			Frames(2);
			return GameObject.Find("SpaceBattleship_GR(Clone)").GetComponentInChildren<Ctrl_SpaceBattleship_GR>();
		}

		[Fact]
		public void Return_button_toggles_and_Earth_takes_the_unit_back_once()
		{
			var battleship = LaunchBattleship();
			var sc = SpaceCenter;
			int stock = sc.numSpaceBattleship;
			// At level 1 the battleship flies without escorts.
			Assert.Equal(0, Engine.FindAll<Ctrl_SpaceInterceptor_GR>().Count(e => e.gameObject.activeInHierarchy));
			Frames(20);
			Click("image_ReturnToBaseButton");
			Assert.Equal(1, battleship.signal_ReturnToBase);
			Click("image_ReturnToBaseButton");
			Assert.Equal(0, battleship.signal_ReturnToBase);
			Click("image_ReturnToBaseButton");
			Assert.Equal(1, battleship.signal_ReturnToBase);
			for (int i = 0; i < 10 && battleship; i++) Seconds(0.5f);
			Assert.False(battleship, "the battleship did not come home");
			Seconds(1);
			Assert.Equal(stock + 1, sc.numSpaceBattleship);
		}

		[Fact]
		public void Low_fuel_turns_the_unit_home_for_good()
		{
			var battleship = LaunchBattleship();
			var sc = SpaceCenter;
			int stock = sc.numSpaceBattleship;
			// Turned away from the Moon, boosted out beyond Earth's pull, then circling on the booster
			// until the tank runs low.
			Input.Hold(KeyCode.D);
			Frames(20);
			Input.Release(KeyCode.D);
			Frames(100);
			Input.Hold(KeyCode.V);
			Frames(150);
			Input.Hold(KeyCode.S);
			for (int i = 0; i < 600 && battleship.signal_ReturnToBase == 0; i++) Frames(1);
			Release();
			Assert.Equal(1, battleship.signal_ReturnToBase);
			Assert.True(battleship.fuelForRocket < 12);
			Frames(2);
			Assert.False(Drawn("image_ReturnToBaseButton"), "a unit low on fuel can be called back from its return");
			float far = Vector3.Distance(battleship.transform.position, Earth.transform.position);
			Input.Hold(KeyCode.D);
			for (int i = 0; i < 30 && battleship; i++) Seconds(0.5f);
			Release();
			Assert.True(far > 16, "it was still in Earth's pull");
			Assert.False(battleship, "the battleship did not come home");
			Assert.Equal(stock + 1, sc.numSpaceBattleship);
		}
	}

	public class BatteryTests
	{
		static float Bearing(Vector3 v) => (Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg + 360) % 360;

		[Fact]
		public void Batteries_fire_at_threats_and_a_rebel_colony_at_Earths_units()
		{
			Start();
			SatelliteToMoon();
			var sc = SpaceCenter;
			// Saturn's satellite has unlocked the laser gun.
			sc.signal_SATAvail = 1;
			Press(KeyCode.I);
			// The laser battery's ray turns a degree a frame: the Moon's rebellion is declared when
			// its first salvo (8 s later) will come down while the ray turns through the Moon's side.
			var laser = Find<Ctrl_DefensiveBattery_EAR_GR>("DefensiveBattery_EAR_GR").laserBattery;
			while (Math.Abs((Bearing(laser.up) - 288 + 540) % 360 - 180) > 2) Frames(1);
			Press(KeyCode.P);
			Launch("image_NuclearMissileButtonSmall");

			var moon = GameObject.Find("Moon_GR").transform.position;
			int atUnits = 0, atThreats = 0, earthMissiles = 0, lasers = 0;
			var costs = new List<(float time, float cost)>();
			Watch(60 * 11, (shot, funds) =>
			{
				bool threats = EnemyMissiles.Count > 0;
				bool units = Engine.SceneObjects.Any(g => g.tag == "Rocket" && g.transform.parent == null && Vector3.Distance(g.transform.position, moon) < 16);
				if (shot.name == "MoonArmyDGM_GR(Clone)")
				{
					if (units && !threats) atUnits++;
					if (threats && !units) atThreats++;
				}
				else
				{
					if (shot.name == "DGM_EAR_GR(Clone)") earthMissiles++; else lasers++;
					costs.Add((Time.time, -funds));
				}
			}, "MoonArmyDGM_GR(Clone)", "DGM_EAR_GR(Clone)", "Laser_GR(Clone)");
			Assert.True(atUnits > 0, "the rebel Moon's battery did not fire at the nuclear missile");
			Assert.True(atThreats > 0, "the Moon's battery did not fire at the missiles");
			Assert.True(earthMissiles > 0, "Earth's battery fired no guided missile");
			Assert.True(lasers > 0, "Earth's laser battery did not fire");
			// Each shot costs 1 to 3; shots of the same frame share its funds change.
			Assert.All(costs.GroupBy(c => c.time), frame => Assert.InRange(frame.First().cost, 1 * frame.Count(), 3 * frame.Count()));
		}
	}

	public class BatteryRulesTests
	{
		[Fact]
		public void Each_launcher_of_Earths_battery_waits_its_cooldown()
		{
			Start();
			SatelliteToMoon();
			Press(KeyCode.I);
			// Guidance tech 6: a launcher reloads in 7 - 6 = 1 s.
			Press(KeyCode.U);
			Press(KeyCode.P);
			var battery = Find<Ctrl_DefensiveBattery_EAR_GR>("DefensiveBattery_EAR_GR");
			var launchers = new[] { battery.battery1, battery.battery2, battery.battery3, battery.battery4, battery.battery5, battery.battery6 };
			var shots = new List<(int launcher, float time, float cost)>();
			Watch(60 * 14, (missile, funds) =>
			{
				int nearest = Enumerable.Range(0, 6).OrderBy(i => Vector3.Distance(launchers[i].position, missile.transform.position)).First();
				shots.Add((nearest, Time.time, -funds));
			}, "DGM_EAR_GR(Clone)");
			var again = shots.GroupBy(s => s.launcher).Where(g => g.Count() > 1).ToList();
			Assert.NotEmpty(again);
			foreach (var launcher in again)
			{
				var times = launcher.Select(s => s.time).ToList();
				for (int i = 1; i < times.Count; i++) Assert.True(times[i] - times[i - 1] > 1, $"launcher {launcher.Key + 1} fired again after {times[i] - times[i - 1]:F2} s");
			}
			// Each shot costs 1 to 3; launchers firing in the same frame share its funds change.
			Assert.All(shots.GroupBy(s => s.time), frame => Assert.InRange(frame.First().cost, 1 * frame.Count(), 3 * frame.Count()));
		}

		[Fact]
		public void A_loyal_colonys_battery_spares_Earths_units()
		{
			Start();
			Press(KeyCode.Alpha8);
			Press(KeyCode.I);
			Press(KeyCode.P);
			var moon = Find<Ctrl_Moon_GR>("Moon_GR");
			// The Moon accepts a ceasefire in its view: loyal again, its battery still armed.
			Click("image_MoonGeneralCSmall");
			Frames(40);
			Click("image_CeaseFire");
			Assert.Equal(0, moon.signal_IsRebel);
			Assert.True(moon.milPower_MOO > 3);
			Launch("image_NuclearMissileButtonSmall");
			var missile = GameObject.Find("NuclearMissile_GR(Clone)").transform;
			float closest = float.MaxValue;
			int shots = 0;
			for (int i = 0; i < 60 * 4; i++)
			{
				Watch(1, (dgm, funds) => shots++, "MoonArmyDGM_GR(Clone)");
				if (missile) closest = Math.Min(closest, Vector3.Distance(missile.position, moon.transform.position));
			}
			Assert.True(closest < 5, "the missile never came into the battery's range");
			Assert.Equal(0, shots);
		}
	}
}
