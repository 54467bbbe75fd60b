using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	/// <summary>Jobs 13 and 14: asteroid waves and the alien invasion, and the rules they rest on.</summary>
	public class AsteroidAlienTests
	{
		static LanguageManager_GR Lang => Find<LanguageManager_GR>("LanguageManager_GR");
		static AlienManager_GR Aliens => Find<AlienManager_GR>("Alien_Manager_GR");
		static Ctrl_Asteroid_GR[] Asteroids => Engine.FindAll<Ctrl_Asteroid_GR>().Where(a => a.signal_ObjectDestroyed == 0).ToArray();
		/// <summary>What a droid loses a point to when it touches it (Ctrl_AlienDroid_GR.OnTriggerEnter).</summary>
		static readonly string[] Hurts = { "Rocket", "SpaceMine", "Enemy", "MoonArmy", "VenusArmy", "MarsArmy", "MercuryArmy" };
		static Ctrl_AlienDroid_GR[] Droids => Engine.FindAll<Ctrl_AlienDroid_GR>().Where(a => a.signal_ObjectDestroyed == 0).ToArray();

		/// <summary>Runs frames until the condition holds or the time is up; true if it held.</summary>
		static bool Until(System.Func<bool> done, float seconds)
		{
			for (int f = 0; f < seconds * 60; f++)
			{
				if (done()) return true;
				Frames(1);
			}
			return done();
		}

		static void Key(KeyCode k, bool on)
		{
			if (on && !Input.GetKey(k)) Input.Hold(k);
			if (!on && Input.GetKey(k)) Input.Release(k);
		}

		/// <summary>
		/// One frame of flying a unit as the player does: S/D turn it, V burns, first to bring its speed
		/// to a place (at most vmax), then to face the target, which its guns fire at.
		/// </summary>
		static void Fly(Transform unit, Vector3 place, Vector3 target, float vmax)
		{
			var to = place - unit.position;
			var dv = to.normalized * Mathf.Min(vmax, to.magnitude) - unit.GetComponent<Rigidbody>().velocity;
			dv.z = 0;
			var aim = dv.magnitude > 1.5f ? dv : target - unit.position;
			var up = unit.up;
			float angle = Mathf.Atan2(up.x * aim.y - up.y * aim.x, up.x * aim.x + up.y * aim.y) * Mathf.Rad2Deg;
			Key(KeyCode.S, angle > 4);
			Key(KeyCode.D, angle < -4);
			Key(KeyCode.V, dv.magnitude > 1.5f && Mathf.Abs(angle) < 25);
			Frames(1);
		}

		/// <summary>
		/// Where a body at <paramref name="at"/> moving straight on with <paramref name="v"/> first comes
		/// within <paramref name="r"/> of <paramref name="centre"/> (where it is, if it is already inside);
		/// if its course passes farther off, the point at <paramref name="r"/> toward its closest approach.
		/// </summary>
		static Vector3 Crossing(Vector3 at, Vector3 v, Vector3 centre, float r)
		{
			var rel = at - centre;
			rel.z = 0;
			v.z = 0;
			if (v.sqrMagnitude < 1e-6f) return centre + rel.normalized * r;
			float b = Vector3.Dot(rel, v) / v.sqrMagnitude;
			var closest = rel + v * Mathf.Max(0, -b);
			if (closest.magnitude >= r) return centre + closest.normalized * r;
			float t = -b - Mathf.Sqrt(b * b - (rel.sqrMagnitude - r * r) / v.sqrMagnitude);
			return centre + rel + v * Mathf.Max(0, t);
		}

		/// <summary>
		/// Closest distance of two moving points over a frame, from their offsets at its start and end,
		/// in the play plane: a shot or droid spent in a frame's physics step is parked off the plane
		/// (z 2000 / 500) by its own Update later in that same frame, but keeps its x and y.
		/// </summary>
		static float Closest(Vector3 from, Vector3 to)
		{
			from.z = 0;
			to.z = 0;
			var d = to - from;
			float t = d.sqrMagnitude < 1e-12f ? 1 : Mathf.Clamp01(-Vector3.Dot(from, d) / d.sqrMagnitude);
			return (from + d * t).magnitude;
		}

		static void LetGo()
		{
			foreach (var k in new[] { KeyCode.S, KeyCode.D, KeyCode.V }) Key(k, false);
			Frames(1);
		}

		[Fact]
		public void Asteroids_come_warn_fall_to_weapons_and_hit_Earth()
		{
			var mission = Mission();
			var manager = Find<AsteroidManager_GR>("AsteroidManager_GR");
			mission.updatedYear = 2051;
			Assert.True(Until(() => Asteroids.Length > 0, 45), "no asteroid came");
			var first = Asteroids.Single();
			var points = new[] { manager.pointAsteroidEAR1, manager.pointAsteroidEAR2, manager.pointAsteroidEAR3, manager.pointAsteroidEAR4, manager.pointAsteroidEAR5 };
			Assert.Contains(points, p => Vector3.Distance(p.position, first.transform.position) < 0.5f);

			// The player sends an interceptor fleet (F) and flies it out to where the asteroid's course
			// will cross 14 from Earth, to meet it head-on; its guns (reaching about 3.3 straight ahead)
			// do the rest.
			var earth = Earth.transform.position;
			float population = Earth.population_EAR;
			Press(KeyCode.F);
			var fleet = Engine.FindAll<Ctrl_SpaceFleet_GR>().Single().transform;
			Frames(80);
			bool warned = false;
			Vector3 last = first.transform.position;
			var course = first.GetComponent<Rigidbody>();
			for (int f = 0; f < 60 * 20 && first.signal_ObjectDestroyed == 0; f++)
			{
				last = first.transform.position;
				Fly(fleet, Crossing(last, course.velocity, earth, 14), last, 8);
				warned |= Shows(Lang.selStr_IncomingAsteroid);
			}
			LetGo();
			Assert.True(warned, "no incoming-asteroids banner");
			Assert.Equal(1, first.signal_ObjectDestroyed);
			Assert.Contains(Engine.FindAll<ScoreAsteroids_GR>(), s => Vector3.Distance(s.transform.position, last) < 1);
			Assert.True(Earth.population_EAR >= population, "Earth was hit");

			// The next one is let through.
			Assert.True(Until(() => mission.missionEnded == 1, 60), "no asteroid reached Earth");
			Assert.Equal(1, mission.missionFail);
			Assert.Equal(0, Earth.population_EAR);
		}

		[Fact]
		public void Aliens_come_from_Neptune_attack_and_die_after_seven_hits()
		{
			var mission = Mission();
			var neptune = Find<Ctrl_Neptune_GR>("Neptune_GR");
			var moon = Find<Ctrl_Moon_GR>("Moon_GR");
			// The droid's speed is random (3 to 7): its flight to the Moon takes up to two minutes, and
			// up to two more go by before it has crossed Earth's launchers often enough. Asteroid waves
			// come once the year is past 2050 (a minute in here) and one that reaches Earth ends the
			// mission, so the clock is set back to 2046 to keep them out of this part.
			mission.updatedYear = 2046;

			// A sends a fleet at once, at the Moon.
			Press(KeyCode.A);
			var droid = Droids.Single();
			Assert.Equal(1, Aliens.commandingTarget);
			Assert.True(Vector3.Distance(droid.transform.position, neptune.transform.position) < 10);
			Assert.True(Shows(Lang.selStr_AlienInvasion));

			// It crosses the system to the Moon; the player fires laser bursts (R) whenever it is above
			// Earth's launchers. Every touch of a player's unit or shot (tag Rocket: the lasers, but also
			// Earth's battery missiles or a merchant vessel in its way), a mine, an enemy or a colony's
			// army costs it one of its seven points, so a hit is counted wherever such an object's path
			// over a frame first meets the droid's.
			int hits = 0, laserHits = 0;
			var touching = new HashSet<SphereCollider>();
			float nearest = float.MaxValue;
			float radius = droid.GetComponent<SphereCollider>().radius;
			for (int f = 0; f < 60 * 240 && droid.signal_ObjectDestroyed == 0; f++)
			{
				var p = droid.transform.position;
				nearest = Mathf.Min(nearest, Vector3.Distance(p, moon.transform.position));
				if (Mathf.Abs(p.x - Earth.transform.position.x) < 1.2f && p.y > Earth.transform.position.y + 4 && !Input.GetKey(KeyCode.R)) Input.Press(KeyCode.R);
				var others = Engine.FindAll<SphereCollider>()
					.Where(c => c.gameObject.activeInHierarchy && Hurts.Contains(c.gameObject.tag) && Mathf.Abs(c.transform.position.z - p.z) < 1)
					.ToDictionary(c => c, c => c.transform.position - p);
				Frames(1);
				var now = new HashSet<SphereCollider>(others.Keys.Where(c => Closest(others[c], c.transform.position - droid.transform.position) <= radius + c.radius));
				foreach (var c in now.Where(c => !touching.Contains(c)))
				{
					hits++;
					if (c.GetComponent<Ctrl_LaserGun_GR>() != null) laserHits++;
				}
				touching = now;
				Assert.True(hits < 7 || droid.signal_ObjectDestroyed == 1, "alive after 7 hits");
			}
			Assert.True(nearest < 3, "the droid did not reach the Moon");
			Assert.Equal(1, droid.signal_ObjectDestroyed);
			Assert.Equal(7, hits);
			Assert.True(laserHits > 0, "no laser shot met the droid");

			// Once the battleship is available, the years send them: 2099 at Neptune itself.
			Press(KeyCode.Alpha8);
			Assert.Equal(1, SpaceCenter.signal_SpaceBattleshipIsAvailable);
			mission.updatedYear = 2099;
			Frames(2);
			Assert.Single(Droids);
			Assert.Equal(8, Aliens.commandingTarget);
			Assert.True(Shows(Lang.selStr_AlienInvasion));
			// Each touch of the droid or of one of its bolts costs Neptune people only one time in two.
			Assert.True(Until(() => neptune.population_NEP < 100, 60), "Neptune was not attacked");

			// Earth alive in 2160: the mission is won.
			mission.updatedYear = 2160;
			Frames(2);
			Assert.Equal(1, mission.missionSuccess);
			Assert.True(Drawn("image_MissionSuccess"));
		}

		[Fact]
		public void Spawns_wait_for_their_years()
		{
			// Asteroids: none in 2050; after it, the first waits year - 2010 seconds (41 in 2051).
			var mission = Mission();
			Seconds(36);
			Assert.Empty(Asteroids);
			mission.updatedYear = 2051;
			Seconds(39);
			Assert.Empty(Asteroids);
			Seconds(4);
			Assert.Single(Asteroids);

			// Aliens: a spawn year sends nothing before the battleship is available, then one fleet in
			// that year however long it lasts; the next one needs a later re-arming year.
			mission.updatedYear = 2099;
			Frames(10);
			Assert.Empty(Droids);
			Press(KeyCode.Alpha8);
			Frames(120);
			Assert.Single(Droids);
			Assert.Equal(8, Aliens.commandingTarget);
			mission.updatedYear = 2106;
			Frames(2);
			mission.updatedYear = 2112;
			Frames(120);
			Assert.Equal(2, Droids.Length);
			Assert.Equal(6, Aliens.commandingTarget);
		}

		[Fact]
		public void Asteroid_banner_shows_after_a_nuclear_banner()
		{
			var mission = Mission();
			mission.updatedYear = 2051;
			// The colonies declare war (P) and fire their first missiles, which raises the nuclear
			// banner; then they stand down (O) and the banner fades out.
			Press(KeyCode.P);
			Assert.True(Until(() => SpaceCenter.alphaNuclear > 0, 12), "no enemy missiles");
			Frames(1);
			Assert.True(Shows(Lang.selStr_WarningEnemyAttack));
			Press(KeyCode.O);
			Assert.True(Until(() => !Shows(Lang.selStr_WarningEnemyAttack), 12), "the nuclear banner stays");

			Assert.True(Until(() => Asteroids.Any(a => a.signal_IamDetected == 1), 50), "no asteroid near Earth");
			Frames(1);
			Assert.True(Shows(Lang.selStr_IncomingAsteroid));
		}

		[Fact]
		public void Colony_ruin_banner_shows_only_for_a_ruined_colony_and_fades_once()
		{
			// With no colony founded, no colony reports its ruin.
			Mission();
			Assert.False(Until(() => SpaceCenter.alphaColonyRuin > 0, 5), "a ruin shows with no colony founded");
			// A founded colony whose people are gone is ruined once.
			Press(KeyCode.Alpha8);
			Find<Ctrl_Moon_GR>("Moon_GR").population_MOO = 0;
			Assert.True(Until(() => SpaceCenter.alphaColonyRuin > 0, 1), "the ruin does not show");
			Assert.Equal("The MOON Colony is Ruined", SpaceCenter.str_ColonyRuin);
			Assert.True(Until(() => SpaceCenter.alphaColonyRuin <= 0, 12), "the colony-ruin banner does not fade");
			Assert.False(Until(() => SpaceCenter.alphaColonyRuin > 0, 60), "the colony-ruin banner shows again");
			// A second colony's ruin, after the first banner has faded, shows its own.
			Find<Ctrl_Venus_GR>("Venus_GR").population_VEN = 0;
			Assert.True(Until(() => SpaceCenter.alphaColonyRuin > 0, 1), "the second ruin does not show");
			Assert.Equal("The VENUS Colony is Ruined", SpaceCenter.str_ColonyRuin);
		}

		[Fact]
		public void Alien_fleets_come_in_2099_2105_2112_and_2113()
		{
			var mission = Mission();
			Press(KeyCode.Alpha8);
			mission.updatedYear = 2099;
			Frames(2);
			Assert.Single(Droids);
			mission.updatedYear = 2100;
			Frames(2);
			mission.updatedYear = 2105;
			Frames(2);
			Assert.Equal(2, Droids.Length);
			mission.updatedYear = 2106;
			Frames(2);
			// 2112 and 2113 follow each other, with no reset year between them.
			mission.updatedYear = 2112;
			Frames(2);
			Assert.Equal(3, Droids.Length);
			mission.updatedYear = 2113;
			Frames(2);
			Assert.Equal(4, Droids.Length);
		}

		[Fact]
		public void Aliens_go_for_their_target_and_2160_decides()
		{
			var mission = Mission();
			Press(KeyCode.Alpha8);
			// 2121 sends a fleet at Mars; the droid takes its target from the manager and turns to it.
			mission.updatedYear = 2121;
			Frames(2);
			var droid = Droids.Single();
			Assert.Equal(4, Aliens.commandingTarget);
			var mars = Find<Ctrl_Mars_GR>("Mars_GR").transform;
			Seconds(5);
			Assert.Equal(4, droid.signal_AttackDestination);
			Assert.True(Vector3.Angle(droid.transform.up, mars.position - droid.transform.position) < 15, "not heading for Mars");
			// A sends another at the Moon, and every fleet follows.
			Press(KeyCode.A);
			Assert.Equal(2, Droids.Length);
			Assert.All(Droids, d => Assert.Equal(1, d.signal_AttackDestination));

			// The last year before 2160 is not yet a win; 2160 with Earth alive is.
			mission.updatedYear = 2159;
			Frames(2);
			Assert.Equal(0, mission.missionEnded);
			mission.updatedYear = 2160;
			Frames(2);
			Assert.Equal(1, mission.missionSuccess);

			// 2160 with Earth's population gone is a failure, not a win.
			mission = Mission();
			mission.updatedYear = 2160;
			Earth.population_EAR = 0;
			Frames(2);
			Assert.Equal(1, mission.missionFail);
			Assert.Equal(0, mission.missionSuccess);
		}
	}
}
