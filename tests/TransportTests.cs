/*
 * Xunit tests that play transport and nuclear-missile missions through the game's own input,
 * checking what colonies, asteroid mines, Earth's funds and the space center's stock hold
 * afterwards. Each test starts with Ready, buys units with Buy, arms one with Choose, may pick a
 * cargo or destination button, then launches with Space. Steered flights are flown by Pilot, which
 * turns and burns with the S, D and V keys one frame at a time. Guided flights are simply run
 * until they arrive. Pilot's held-key flags are static and shared by every call; each call
 * releases all three keys before it returns.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;
using static Tests.Fleet;

namespace Tests
{
	/// <summary>Job 8: transport rockets, steered or guided, with their cargo.</summary>
	public class TransportTests
	{
		[Fact]
		public void Transporter_with_humans_lands_on_the_Moon_and_founds_a_colony()
		{
			Ready();
			var moon = Find<Ctrl_Moon_GR>("Moon_GR");
			// The visit count is read before launch so the final check counts only this flight.
			int visits = moon.countVisit;
			Buy("image_TransporterButton", 1);
			Choose("image_TransporterButtonSmall");
			Click("image_TransportHumanNotSelected");
			Frames(1);
			Assert.True(Shows("Humans"));
			Press(KeyCode.Space);
			Frames(1);
			// Launching takes the one bought transporter out of stock (1 to 0), and the view reads
			// -1 while it flies.
			Assert.Equal(0, SpaceCenter.numTransporter);
			Assert.NotNull(GameObject.Find("TransportRocket_GR(Clone)"));
			Assert.Equal(-1, View.viewPosition);
			// No key is pressed, so the launch alone must carry it to the Moon within 4 s (240
			// frames).
			Seconds(4);

			Assert.Equal(1, moon.signal_HumanLandOnMOO);
			Assert.Equal(1, moon.signal_BeColony);
			// One landing, one delivery.
			Assert.Equal(visits + 1, moon.countVisit);
			// A human landing must raise all four colony stats above zero and bring intimacy to at
			// least 10.
			Assert.True(moon.population_MOO > 0 && moon.ecoPower_MOO > 0 && moon.sciTech_MOO > 0 && moon.milPower_MOO > 0);
			Assert.True(moon.intimacy_MOO >= 10);
			Assert.Equal(1, View.viewPosition);
			Assert.Null(GameObject.Find("TransportRocket_GR(Clone)"));
		}

		[Fact]
		public void Steered_transporter_founds_the_colony_it_reaches_and_only_humans_settle_it()
		{
			Ready();
			var venus = Find<Ctrl_Venus_GR>("Venus_GR");
			var mars = Find<Ctrl_Mars_GR>("Mars_GR");
			var mercury = Find<Ctrl_Mercury_GR>("Mercury_GR");
			Buy("image_TransporterButton", 3);
			Choose("image_TransporterButtonSmall");

			Click("image_TransportHumanNotSelected");
			Press(KeyCode.Space);
			// With within at 0 the distance test never passes, so Pilot returns only when the
			// rocket's clone is gone, that is once it has landed, or after 20 s.
			Pilot(GameObject.Find("Venus_GR").transform.position);
			Assert.Equal(1, venus.signal_HumanLandOnVEN);
			Assert.Equal(1, venus.signal_BeColony);
			Assert.True(venus.population_VEN > 0 && venus.intimacy_VEN >= 25);
			// The view position names the body reached: 1 for the Moon, 2 for Venus, 3 for Mars
			// and 4 for Mercury.
			Assert.Equal(2, View.viewPosition);

			Home();
			Click("image_TransportRationsNotSelected");
			Press(KeyCode.Space);
			// Rations found the Mars colony but set no human-landing signal.
			Pilot(GameObject.Find("Mars_GR").transform.position);
			Assert.Equal(1, mars.signal_BeColony);
			Assert.True(mars.population_MAR > 0);
			Assert.Equal(0, mars.signal_HumanLandOnMAR);
			Assert.Equal(3, View.viewPosition);

			// Round Venus's pull to Mercury.
			Home();
			Click("image_TransportHumanNotSelected");
			Press(KeyCode.Space);
			// The first leg stops within 4 units of the waypoint. The second passes burnFrom 0
			// because the launch push ended long ago, so V may burn from its first frame.
			Pilot(new Vector3(95, 24, 0), 4);
			Pilot(GameObject.Find("Mercury_GR").transform.position, 0, 0);
			Assert.Equal(1, mercury.signal_HumanLandOnMER);
			Assert.Equal(1, mercury.signal_BeColony);
			Assert.Equal(4, View.viewPosition);
			Assert.Equal(0, SpaceCenter.unitSI.Sum());
		}

		[Fact]
		public void Transporter_back_at_Earth_returns_to_stock_and_frees_its_id()
		{
			Ready();
			Buy("image_TransporterButton", 1);
			Choose("image_TransporterButtonSmall");
			Press(KeyCode.Space);
			Frames(1);
			// The first unit's id is kept to check below that the next launch reuses it.
			int first = Find<Ctrl_TransportRocket_GR>("TransportRocket_GR(Clone)").idNum;
			Input.Hold(KeyCode.S);
			// Holding S for 35 frames turns the new rocket so it falls back to Earth instead of
			// flying on.
			Frames(35);
			Input.Release(KeyCode.S);
			Seconds(1);
			Assert.Null(GameObject.Find("TransportRocket_GR(Clone)"));
			Assert.Equal(1, SpaceCenter.numTransporter);
			Assert.Equal(0, Find<Ctrl_Moon_GR>("Moon_GR").signal_BeColony);
			Assert.Single(Engine.SceneObjects, g => g.name == "orbitSucess(Clone)");

			// The next unit takes the freed id, and N keeps the camera on it.
			Home();
			Choose("image_TransporterButtonSmall");
			Press(KeyCode.Space);
			Frames(1);
			var second = Find<Ctrl_TransportRocket_GR>("TransportRocket_GR(Clone)");
			Assert.Equal(first, second.idNum);
			// N sets the space center's view number to this unit's id. After 30 frames the
			// camera's height must be within 0.2 of the rocket's.
			Press(KeyCode.N);
			Assert.Equal(second.idNum, SpaceCenter.viewNum);
			Frames(30);
			Assert.InRange(second.transform.position.y - View.transform.position.y, -0.2f, 0.2f);
		}

		[Fact]
		public void Guided_cargo_clears_only_the_shortage_of_its_kind()
		{
			Ready();
			var moon = Find<Ctrl_Moon_GR>("Moon_GR");
			// Seven are bought, one for each cargo in the list below.
			Buy("image_TransporterButton", 7);
			Choose("image_TransporterButtonSmall");
			Click("image_MoonDestination_NotSelected");
			// The first founds the colony; the others follow it at short intervals.
			foreach (var cargo in new[] { "Human", "Minerals", "Rations", "Minerals", "EnergyDrum", "Human", "SpaceMarine" })
			{
				Click("image_Transport" + cargo + "NotSelected");
				Press(KeyCode.Space);
				// Twenty frames between launches keep the arrivals apart, so Arrive can step
				// through them one by one.
				Frames(20);
			}
			Assert.Equal(7, Guided());
			Arrive(6);
			Assert.Equal(1, moon.signal_HumanLandOnMOO);

			// Each crisis is what the colony's random roll (every 105 s) would have drawn.
			moon.colonyInformation = "Food Shortage";
			// Arrivals follow launch order. The second, Minerals, leaves the food shortage in
			// place, and the third, Rations, clears it. After that Minerals clears the resources
			// shortage, EnergyDrum the energy one and the second Human the engineer one.
			Arrive(5);
			Assert.Equal("Food Shortage", moon.colonyInformation);
			Arrive(4);
			Assert.Equal("", moon.colonyInformation);

			moon.colonyInformation = "Resources Shortage";
			Arrive(3);
			Assert.Equal("", moon.colonyInformation);

			moon.colonyInformation = "Energy Shortage";
			Arrive(2);
			Assert.Equal("", moon.colonyInformation);

			moon.colonyInformation = "Engineer Shortage";
			Arrive(1);
			Assert.Equal("", moon.colonyInformation);

			// The last arrival, SpaceMarine, must add exactly one to the dispatched army.
			int army = moon.sizeOfDispatchedArmy;
			Arrive(0);
			Assert.Equal(army + 1, moon.sizeOfDispatchedArmy);
		}

		[Fact]
		public void Only_human_cargo_builds_an_asteroid_mining_station()
		{
			Ready();
			var mine = Find<Ctrl_AsteroidMine_GR>("AsteroidMine1_GR");
			Buy("image_TransporterButton", 2);
			Choose("image_TransporterButtonSmall");

			Click("image_TransportRationsNotSelected");
			Press(KeyCode.Space);
			ToMine(mine);
			// A Rations flight reaches the mine but builds nothing and adds no minerals.
			Assert.Equal(0, mine.signal_MiningStationBuilt);
			Assert.Equal(0, SpaceCenter.numMinerals);
			Assert.Equal(0, SpaceCenter.unitSI.Sum());

			Home();
			Click("image_TransportHumanNotSelected");
			Press(KeyCode.Space);
			Pilot(new Vector3(178, -18, 0), 4);
			// The approach stops 3 units short, so the funds read next change only through the
			// station being built, which must pay between 1000 and 3000.
			Pilot(mine.transform.position, 3, 0);
			float funds = Earth.numSDF_EAR;
			Pilot(mine.transform.position, 0, 0);
			Assert.Equal(1, mine.signal_MiningStationBuilt);
			Assert.Equal(1, SpaceCenter.numMinerals);
			Assert.InRange(Earth.numSDF_EAR - funds, 1000f, 3000f);
			Assert.Equal(0, SpaceCenter.unitSI.Sum());
		}

		/// <summary>Below Mars's pull, then on to the mine near Jupiter.</summary>
		static void ToMine(Ctrl_AsteroidMine_GR mine)
		{
			Pilot(new Vector3(178, -18, 0), 4);
			Pilot(mine.transform.position, 0, 0);
		}

		/// <summary>
		/// Only guided transporters carry this clone name, so the count is the number still in
		/// flight.
		/// </summary>
		static int Guided() => Engine.SceneObjects.Count(g => g.name == "TransportRocketGuidedToMoon_GR(Clone)");

		/// <summary>Runs until only the given number of guided transporters is still flying.</summary>
		static void Arrive(int left)
		{
			// At most 900 frames (15 s at 60 per second) are allowed per arrival. The extra frame
			// after it lets the landing take effect before the caller checks the colony.
			for (int i = 0; i < 900 && Guided() > left; i++) Frames(1);
			Assert.Equal(left, Guided());
			Frames(1);
		}
	}

	/// <summary>Job 9: nuclear missiles on loyal and rebel colonies.</summary>
	public class NuclearMissileTests
	{
		[Fact]
		public void Nuclear_missile_on_a_loyal_colony_costs_population_and_intimacy()
		{
			Ready();
			var moon = Find<Ctrl_Moon_GR>("Moon_GR");
			Buy("image_TransporterButton", 1);
			Choose("image_TransporterButtonSmall");
			Click("image_TransportHumanNotSelected");
			Press(KeyCode.Space);
			Seconds(4);
			Assert.Equal(1, moon.signal_HumanLandOnMOO);
			// Snapshot before the missile, for the ratios checked below.
			float population = moon.population_MOO, intimacy = moon.intimacy_MOO;

			Buy("image_NuclearMissileButton", 1);
			Choose("image_NuclearMissileButtonSmall");
			Press(KeyCode.Space);
			Frames(90);
			Input.Hold(KeyCode.V);
			Frames(20);
			Input.Release(KeyCode.V);
			Seconds(2);

			// A hit on a loyal colony keeps 95% of its population and 30% of its intimacy: 100
			// people and 40 intimacy become 95 and 12.
			Assert.Equal(population * 0.95f, moon.population_MOO, 3);
			Assert.Equal(intimacy * 0.3f, moon.intimacy_MOO, 3);
			Assert.Equal(0, moon.signal_IsRebel);
			Home();
			// The colony's general panel must report who attacked it.
			Click("image_MoonGeneralCSmall");
			Frames(1);
			Assert.True(Shows("Attacked by Central Gov."));
		}

		[Fact]
		public void Nuclear_missile_on_a_rebel_colony_takes_its_stats()
		{
			Ready();
			var moon = Find<Ctrl_Moon_GR>("Moon_GR");
			// The Moon declares war: its battery now fires at Earth's units, so a salvo is needed.
			Press(KeyCode.P);
			Assert.Equal(1, moon.signal_IsRebel);
			Buy("image_NuclearMissileButton", 5);
			Choose("image_NuclearMissileButtonSmall");
			float population = moon.population_MOO, eco = moon.ecoPower_MOO, sci = moon.sciTech_MOO, mil = moon.milPower_MOO;
			// Each launch takes 2 frames in Press plus 10 more, so the five missiles leave 12
			// frames apart.
			for (int i = 0; i < 5; i++) { Press(KeyCode.Space); Frames(10); }
			Frames(30);
			Input.Hold(KeyCode.V);
			Frames(60);
			Input.Release(KeyCode.V);
			Seconds(4);

			// Each hit removes one whole point of population, economy and science. Two hits, for
			// example, lower each by 2 and military by at least 4.6.
			float hits = population - moon.population_MOO;
			Assert.True(hits >= 1, "no missile got through");
			Assert.Equal((float)System.Math.Round(hits), hits, 3);
			Assert.Equal(hits, eco - moon.ecoPower_MOO, 3);
			Assert.Equal(hits, sci - moon.sciTech_MOO, 3);
			// Each volley the rebels fire at Earth costs them one more military point.
			Assert.True(mil - moon.milPower_MOO >= hits * 2.3f - 0.001f);
			Assert.Equal(0f, moon.intimacy_MOO);
			Assert.Equal(1, moon.signal_IsRebel);
		}

		[Fact]
		public void Guided_nuclear_missiles_hit_the_loyal_colonies_they_are_sent_to()
		{
			Ready();
			Earth.levelGuideTech = 2;
			var venus = Find<Ctrl_Venus_GR>("Venus_GR");
			var mars = Find<Ctrl_Mars_GR>("Mars_GR");
			var mercury = Find<Ctrl_Mercury_GR>("Mercury_GR");
			Buy("image_TransporterButton", 3);
			Choose("image_TransporterButtonSmall");
			Click("image_TransportHumanNotSelected");
			foreach (var planet in new[] { "Venus", "Mars", "Mercury" })
			{
				Click("image_" + planet + "Destination_NotSelected");
				Press(KeyCode.Space);
				Frames(20);
			}
			Buy("image_NuclearMissileButton", 3);
			Choose("image_NuclearMissileButtonSmall");
			// Arming the nuclear missile must show the Special Ops label.
			Assert.True(Shows("Special Ops"));
			foreach (var planet in new[] { "Venus", "Mars", "Mercury" })
			{
				Click("image_" + planet + "Destination_NotSelected");
				Press(KeyCode.Space);
				Frames(20);
			}

			// Each colony type has its own field names, so these getters read the live values on
			// every frame.
			var hit = new (System.Func<float> pop, System.Func<float> intimacy, System.Func<string> info)[]
			{
				(() => venus.population_VEN, () => venus.intimacy_VEN, () => venus.colonyInformation),
				(() => mars.population_MAR, () => mars.intimacy_MAR, () => mars.colonyInformation),
				(() => mercury.population_MER, () => mercury.intimacy_MER, () => mercury.colonyInformation),
			};
			var before = new (float pop, float intimacy)[3];
			var after = new (float pop, float intimacy)?[3];
			// A colony's "before" is taken just ahead of each frame until it is hit, so it holds
			// the values from the frame before the attack text appears. The loop gives up after
			// 1800 frames (30 s).
			for (int f = 0; f < 60 * 30 && after.Any(a => a == null); f++)
			{
				for (int k = 0; k < 3; k++) if (after[k] == null) before[k] = (hit[k].pop(), hit[k].intimacy());
				Frames(1);
				for (int k = 0; k < 3; k++) if (after[k] == null && hit[k].info() == "Attacked by Central Gov.") after[k] = (hit[k].pop(), hit[k].intimacy());
			}
			Assert.Equal(1, venus.signal_HumanLandOnVEN);
			Assert.Equal(1, mars.signal_HumanLandOnMAR);
			Assert.Equal(1, mercury.signal_HumanLandOnMER);
			for (int k = 0; k < 3; k++)
			{
				Assert.NotNull(after[k]);
				Assert.True(before[k].pop > 0);
				Assert.Equal(before[k].pop * 0.95f, after[k].Value.pop, 3);
				Assert.Equal(before[k].intimacy * 0.3f, after[k].Value.intimacy, 3);
			}
		}
	}

	/// <summary>The player's moves shared by the transport and missile tests.</summary>
	static class Fleet
	{
		/// <summary>The mission with the transporter and nuclear missile unlocked (Mars and Moon orbits) and funds to buy them.</summary>
		public static void Ready()
		{
			// Mission starts again from the main menu with the random seed reset.
			Mission();
			SpaceCenter.signal_TransporterIsAvailable = 1;
			SpaceCenter.signal_NuclearMissileIsAvailable = 1;
			// Unlock flags and funds are set directly instead of earned in play.
			Earth.numSDF_EAR = 100000;
		}

		/// <summary>Back to Earth's view, with the unit bar slid in.</summary>
		public static void Home()
		{
			// H is pressed only when away from Earth's view (0). The 0.6 s wait lets the unit bar
			// slide back in.
			if (View.viewPosition != 0) Press(KeyCode.H);
			Seconds(0.6f);
		}

		/// <summary>Buys units in the production panel's Deployment page, then closes it.</summary>
		public static void Buy(string button, int n)
		{
			Home();
			Press(KeyCode.T);
			Seconds(1);
			// The Deployment page is clicked only if its small button is drawn, meaning another
			// page is open.
			if (Drawn("image_UnitsDeploymentSmall")) { Click("image_UnitsDeploymentSmall"); Seconds(1); }
			for (int i = 0; i < n; i++) Click(button);
			// H closes the panel, and the wait lets the unit bar return before the caller clicks
			// on it.
			Press(KeyCode.H);
			Seconds(0.6f);
		}

		/// <summary>Arms a unit from the unit bar (if it is not armed yet).</summary>
		public static void Choose(string button)
		{
			// The button is clicked only when drawn. Otherwise the unit is taken to be armed
			// already.
			if (Drawn(button)) Click(button);
			Frames(1);
		}

		/// <summary>
		/// Whether S, D and V are held, kept between frames and between Pilot calls so that Key
		/// only sends a change.
		/// </summary>
		static bool s, d, v;
		static void Key(KeyCode k, ref bool held, bool want)
		{
			if (want == held) return;
			if (want) Input.Hold(k); else Input.Release(k);
			held = want;
		}

		/// <summary>
		/// Flies the steered unit just launched toward a point as a player does: S and D turn it toward
		/// the change of course it needs, V burns once it points there (not before the launch push ends).
		/// </summary>
		public static void Pilot(Vector3 target, float within = 0, int burnFrom = 90)
		{
			for (int i = 0; i < 60 * 20; i++)
			{
				var go = Engine.SceneObjects.FirstOrDefault(g => g.name == "TransportRocket_GR(Clone)" || g.name == "NuclearMissile_GR(Clone)");
				if (go == null || Vector3.Distance(go.transform.position, target) < within) break;
				// The velocity change needed: a speed of 12 toward the target minus the current
				// velocity.
				var want = (target - go.transform.position).normalized * 12 - go.GetComponent<Rigidbody>().velocity;
				var up = go.transform.up;
				// Signed angle from the nose to that change. With the nose up (0,1) and the change
				// pointing left (-1,0), the cross product's z is 1 and the dot is 0, giving +90°,
				// so S is held.
				float angle = Mathf.Atan2(Vector3.Cross(up, want).z, Vector3.Dot(up, want)) * Mathf.Rad2Deg;
				// A 4° dead band on each side stops S and D from flickering on alternate frames.
				Key(KeyCode.S, ref s, angle > 4);
				Key(KeyCode.D, ref d, angle < -4);
				// V burns only after burnFrom frames, within 15° of the wanted course, and while
				// more than 1 unit of speed is still missing.
				Key(KeyCode.V, ref v, i > burnFrom && Mathf.Abs(angle) < 15 && want.magnitude > 1);
				Frames(1);
			}
			// All keys are let go so the next flight or test starts with none held.
			Key(KeyCode.S, ref s, false);
			Key(KeyCode.D, ref d, false);
			Key(KeyCode.V, ref v, false);
			Frames(2);
		}
	}
}
