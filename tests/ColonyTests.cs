using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;
using static Tests.ColonyPlay;

namespace Tests
{
	/// <summary>Helpers for the colony tests: buttons whose texture follows the state, world points, waiting.</summary>
	public static class ColonyPlay
	{
		/// <summary>Clicks the first of these buttons that the last frame drew.</summary>
		public static void ClickButton(params string[] names)
		{
			var name = names.FirstOrDefault(n => GUI.LastFrame.Any(d => d.kind == "button" && d.Name == n));
			Assert.True(name != null, "none of " + string.Join(", ", names) + " drawn");
			Click(name);
		}

		/// <summary>The planet button in the top bar, then a moment for the colony panel to slide in.</summary>
		public static void OpenColony(string planet)
		{
			ClickButton("image_" + planet + "GeneralC", "image_" + planet + "GeneralCSmall", "image_" + planet + "General", "image_" + planet + "GeneralSmall");
			Frames(30);
		}

		/// <summary>The colony's panel, then its planet (the transparent button in the middle) for the city map.</summary>
		public static void OpenCityMap(string planet)
		{
			OpenColony(planet);
			Click("image_TransparentButton");
			Frames(30);
		}

		/// <summary>A mouse click on an object of the scene, where the camera shows it.</summary>
		public static void ClickAt(Transform t)
		{
			var p = Camera.main.WorldToScreenPoint(t.position);
			Input.Click(p.x, Screen.height - p.y);
			Frames(1);
		}

		/// <summary>Holds Z and presses a digit, as the city map reads it.</summary>
		public static void PressZ(int digit)
		{
			Input.Hold(KeyCode.Z);
			Input.Press(KeyCode.Alpha0 + digit);
			Frames(1);
			Input.Release(KeyCode.Z);
			Frames(1);
		}

		/// <summary>Runs frames until the condition holds or the time is up; tells whether it holds.</summary>
		public static bool Until(Func<bool> condition, float seconds)
		{
			for (int i = 0; i < seconds * 60; i++)
			{
				if (condition()) return true;
				Frames(1);
			}
			return condition();
		}

		public static T Field<T>(object script, string name) => (T)script.GetType().GetField(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(script);

		/// <summary>Jumps the Moon colony's numbers ahead, as its growth would in time, and runs two frames.</summary>
		public static void MoonNumbers(Ctrl_Moon_GR moon, float population, float economy, float science, float military, float intimacy)
		{
			moon.population_MOO = population;
			moon.ecoPower_MOO = economy;
			moon.sciTech_MOO = science;
			moon.milPower_MOO = military;
			moon.intimacy_MOO = intimacy;
			Frames(2);
		}

		public static int Count<T>() where T : class => Engine.FindAll<T>().Count();
	}

	public class ColonyLifeTests
	{
		static readonly (string info, string cargo)[] Cargo =
		{
			("Engineer Shortage", "Human"), ("Scientist Shortage", "Human"), ("Food Shortage", "Rations"), ("Resources Shortage", "Minerals"),
			("Energy Shortage", "EnergyDrum"), ("Gasoline Shortage", "EnergyDrum"), ("Gas Shortage", "EnergyDrum"),
		};

		/// <summary>From Earth's view: the transporter button, a cargo, optionally a destination, then Space.</summary>
		static void LaunchTransporter(string cargo, string destination = null)
		{
			Frames(30);
			ClickButton("image_TransporterButtonSmall", "image_TransporterButtonGeneral");
			Frames(1);
			if (destination != null) Click("image_" + destination + "Destination_NotSelected");
			ClickButton("image_Transport" + cargo + "NotSelected", "image_Transport" + cargo + "Selected");
			Press(KeyCode.Space);
		}

		[Fact]
		public void Transport_founds_a_colony_that_grows_clears_a_shortage_and_goes_independent()
		{
			// This part runs over two minutes: the clock is set back, so that no asteroid wave (past
			// 2050) reaches Earth and ends the mission.
			Mission().updatedYear = 2046;
			var moon = Find<Ctrl_Moon_GR>("Moon_GR");

			// A satellite turned across the Moon's band: the Moon's six orbit satellites switch on.
			Click("image_SatelliteButtonSmall");
			Press(KeyCode.Space);
			Frames(60);
			Input.Hold(KeyCode.S);
			Frames(8);
			Input.Release(KeyCode.S);
			Assert.True(Until(() => moon.signal_IsActivated_SpaceStation == 1, 10), "the satellite did not reach the Moon's band");
			Assert.All(new[] { moon.moonSatellite1, moon.moonSatellite2, moon.moonSatellite3, moon.moonSatellite4, moon.moonSatellite5, moon.moonSatellite6 },
				s => Assert.True(s.activeSelf));

			// Two transporters bought on the production panel (unlocked as Mars' satellite would, with funds).
			SpaceCenter.signal_TransporterIsAvailable = 1;
			Earth.numSDF_EAR = 1000;
			Press(KeyCode.H);
			Press(KeyCode.T);
			Frames(30);
			Click("image_UnitsDeploymentSmall");
			Frames(1);
			Click("image_TransporterButton");
			Click("image_TransporterButton");
			Assert.Equal(2, SpaceCenter.numTransporter);
			Press(KeyCode.H);

			// Scientists flown to the Moon with no destination found the colony.
			LaunchTransporter("Human");
			Assert.True(Until(() => moon.signal_HumanLandOnMOO == 1, 10), "the transporter did not land on the Moon");
			int landed = Engine.FrameCount;
			Assert.Equal(1, moon.signal_BeColony);
			Assert.Equal(1, View.viewPosition);
			Assert.True(moon.population_MOO > 0);

			// Economy and science grow on their 20 s tick.
			float eco = moon.ecoPower_MOO, sci = moon.sciTech_MOO;
			Seconds(21);
			Assert.True(moon.ecoPower_MOO >= eco + 5 && moon.sciTech_MOO >= sci + 5, "no growth tick");

			// The tax buttons on the Moon's panel: up costs intimacy, down gives some back.
			float intimacy = moon.intimacy_MOO;
			Assert.True(intimacy > 0);
			Click("image_TaxationIncreasing");
			Frames(1);
			Assert.True(moon.intimacy_MOO <= intimacy - 10);
			Assert.True(Shows("Taxation $" + (int)(moon.ecoPower_MOO * 11) + "M"));
			Frames(1);
			intimacy = Math.Max(moon.intimacy_MOO, 0);
			Click("image_TaxationDecreasing");
			Frames(1);
			Assert.InRange(moon.intimacy_MOO, intimacy + 2, intimacy + 4);
			Assert.True(Shows("Taxation $" + (int)(moon.ecoPower_MOO * 10) + "M"));

			// 105 s after the landing the colony draws its event; around then each frame starts from a
			// seed whose first sixteen draws all fall on a shortage, whichever draw is the event's.
			Frames(landed + 104 * 60 - Engine.FrameCount);
			Assert.True(Until(() => { UnityEngine.Random.InitState(18462521); return moon.colonyInformation != string.Empty; }, 3), "no event drawn");
			var shortage = Cargo.FirstOrDefault(c => c.info == moon.colonyInformation);
			Assert.True(shortage.cargo != null, "not a shortage: " + moon.colonyInformation);
			Assert.Equal(0, moon.signal_UEventOvercame);

			// The matching cargo, guided to the Moon, clears it.
			Press(KeyCode.H);
			LaunchTransporter(shortage.cargo, "Moon");
			Assert.True(Until(() => moon.colonyInformation == string.Empty, 10), "the shortage is still there: " + moon.colonyInformation);
			Assert.Equal(1, moon.signal_UEventOvercame);

			// A grown colony (its numbers jumped ahead) past the thresholds declares independence;
			// the approval button on its panel approves it.
			moon.population_MOO = 60; moon.ecoPower_MOO = 60; moon.sciTech_MOO = 60; moon.milPower_MOO = 70; moon.intimacy_MOO = 40;
			Frames(2);
			Assert.Equal(1, moon.signal_IndependentNation);
			Assert.Equal(0, moon.signal_IsRebel);
			Assert.Equal("The MOON declares the INDEPENDENT NATION", SpaceCenter.str_ColonyAssert);
			OpenColony("Moon");
			Assert.False(Shows("Taxation"));
			Click("image_Independence");
			Assert.Equal(1, moon.approvedIndependentNationByEarth);
			Frames(1);
			Assert.False(Drawn("image_Independence"));
			Assert.True(Drawn("image_DeclareWar"));
		}

		[Fact]
		public void Independence_needs_every_threshold_and_a_second_one_twice_as_much()
		{
			Mission();
			var moon = Find<Ctrl_Moon_GR>("Moon_GR");
			Press(KeyCode.Alpha8);

			// An average of exactly 52, military of exactly 61, intimacy of exactly 45: each one short.
			MoonNumbers(moon, 50, 50, 46, 62, 30);
			Assert.Equal(0, moon.signal_IndependentNation);
			MoonNumbers(moon, 60, 60, 60, 61, 30);
			Assert.Equal(0, moon.signal_IndependentNation);
			MoonNumbers(moon, 60, 60, 60, 62, 45);
			Assert.Equal(0, moon.signal_IndependentNation);
			MoonNumbers(moon, 60, 60, 60, 62, 44);
			Assert.Equal(1, moon.signal_IndependentNation);
			Assert.Equal(0, moon.signal_IsRebel);
			Assert.Equal("The MOON declares the INDEPENDENT NATION", SpaceCenter.str_ColonyAssert);

			// Ruined (no population) and founded again, the same numbers no longer do: twice as much does.
			MoonNumbers(moon, 0, 60, 60, 62, 44);
			Assert.Equal(0, moon.signal_HumanLandOnMOO);
			Assert.Equal(0, moon.signal_IndependentNation);
			Assert.Equal("The MOON Colony is Ruined", SpaceCenter.str_ColonyRuin);
			Press(KeyCode.Alpha8);
			MoonNumbers(moon, 100, 100, 100, 122, 30);
			Assert.Equal(0, moon.signal_IndependentNation);
			MoonNumbers(moon, 95, 95, 95, 123, 30);
			Assert.Equal(0, moon.signal_IndependentNation);
			MoonNumbers(moon, 100, 100, 100, 123, 30);
			Assert.Equal(1, moon.signal_IndependentNation);
		}
	}

	public class RebellionTests
	{
		[Fact]
		public void Rebel_colony_attacks_Earth_a_loyal_one_helps_and_ceasefire_ends_it()
		{
			Mission();
			var moon = Find<Ctrl_Moon_GR>("Moon_GR");
			var venus = Find<Ctrl_Venus_GR>("Venus_GR");
			// Every colony founded (the debug key), Venus grown to some military.
			Press(KeyCode.Alpha8);
			venus.milPower_VEN = 30;

			// The Moon, grown strong with low intimacy, goes independent and declares war.
			MoonNumbers(moon, 70, 70, 70, 90, 30);
			Assert.Equal(1, moon.signal_IndependentNation);
			Assert.Equal(1, moon.signal_IsRebel);
			Assert.Equal("The MOON declares the WAR to Earth Gov.", SpaceCenter.str_ColonyAssert);
			Assert.Equal(0f, moon.intimacy_MOO);
			Assert.Equal(1, SpaceCenter.warringPlanets);

			// Every 8 s five missiles fly at Earth, and their hits cost Earth population.
			float population = Earth.population_EAR;
			Assert.True(Until(() => Count<Ctrl_EnemyMissile_GR>() == 5, 9), "no missiles");
			Assert.All(Engine.FindAll<Ctrl_EnemyMissile_GR>(), m => Assert.Equal(1, m.affiliation));
			Assert.True(Until(() => Earth.population_EAR < population, 5), "no missile reached Earth");

			// Venus, loyal, answers the request for assistance with its fleet, at Earth's expense.
			OpenColony("Venus");
			float funds = Earth.numSDF_EAR;
			Click("image_RFA");
			Frames(1);
			Assert.Equal(1, Count<Ctrl_RFAToEAR_GR>());
			Assert.Equal(funds - 2600, Earth.numSDF_EAR);
			Assert.Equal(36f, venus.milPower_VEN);

			// 32 s into the war a rebel fleet and a bomber fleet set off; the escorts belong to the Moon.
			Assert.True(Until(() => Count<Ctrl_RebelBomberToEAR_GR>() == 1, 30), "no bombers");
			Frames(1);
			Assert.Equal(1, Count<Ctrl_RebelInterceptorToEAR_GR>());
			Assert.Equal(6, Count<Ctrl_RebelBomberInterceptor_GR>());
			Assert.All(Engine.FindAll<Ctrl_RebelBomberInterceptor_GR>(), e => Assert.Equal(1, e.affiliation));
			// The Moon's fleet missile does not detonate on the Moon's own army.
			var escort = Engine.FindAll<Ctrl_RebelBomberInterceptor_GR>().First().transform;
			var missile = UnityEngine.Object.Instantiate(moon.rebelfleet.GetComponentInChildren<InterceptorMOOWeapon_GR>().rocketSelected, escort.position, escort.rotation);
			Frames(2);
			Assert.Equal(0, missile.GetComponent<InterceptorMissile_MOO_GR>().signal_ObjectDestroyed);

			// Ceasefire before any approval: the Moon is loyal again, and Earth (its funds and guidance
			// research jumped ahead) loses most of its funds and its research.
			OpenColony("Moon");
			Earth.numSDF_EAR = 10000;
			Earth.levelGuideTech = 4;
			Click("image_CeaseFire");
			Assert.Equal(0, moon.signal_IsRebel);
			Assert.InRange(moon.intimacy_MOO, 70, 74);
			Assert.InRange(Earth.numSDF_EAR, 900, 2000);
			Assert.Equal(1, Earth.levelGuideTech);
			Assert.Equal(0, Find<MoonCity_GR>("MoonCity_GR").city_1_NumRebTroops);
			Frames(2);
			Assert.Equal(0, SpaceCenter.warringPlanets);
			Assert.All(Engine.FindAll<Ctrl_EnemyMissile_GR>(), m => Assert.Equal(1, m.signal_ObjectDestroyed));
		}

		[Fact]
		public void War_is_declared_only_past_its_thresholds()
		{
			Mission();
			var moon = Find<Ctrl_Moon_GR>("Moon_GR");
			var moonCity = Find<MoonCity_GR>("MoonCity_GR");
			Press(KeyCode.Alpha8);
			MoonNumbers(moon, 60, 60, 60, 62, 30);
			Assert.Equal(1, moon.signal_IndependentNation);

			// Unapproved: military must pass 81 and intimacy stay under 43.
			MoonNumbers(moon, 60, 60, 60, 81, 30);
			Assert.Equal(0, moon.signal_IsRebel);
			MoonNumbers(moon, 60, 60, 60, 90, 43);
			Assert.Equal(0, moon.signal_IsRebel);

			// Approved on the panel: intimacy must fall under 3.
			OpenColony("Moon");
			Click("image_Independence");
			Assert.Equal(1, moon.approvedIndependentNationByEarth);
			MoonNumbers(moon, 60, 60, 60, 90, 3);
			Assert.Equal(0, moon.signal_IsRebel);
			MoonNumbers(moon, 60, 60, 60, 90, 2);
			Assert.Equal(1, moon.signal_IsRebel);
			Assert.Equal("The MOON declares the WAR to Earth Gov.", SpaceCenter.str_ColonyAssert);
			Assert.Equal(850, moonCity.city_1_NumRebTroops);
			Assert.Equal(990, moonCity.city_2_NumRebTroops);

			// A ceasefire after approval costs Earth nothing (funds and research jumped ahead).
			Earth.numSDF_EAR = 10000;
			Earth.levelGuideTech = 4;
			Frames(1);
			Click("image_CeaseFire");
			Assert.Equal(0, moon.signal_IsRebel);
			Assert.Equal(10000f, Earth.numSDF_EAR);
			Assert.Equal(4, Earth.levelGuideTech);
			Assert.Equal(0, moonCity.city_1_NumRebTroops);

			// The second war needs twice the military.
			MoonNumbers(moon, 60, 60, 60, 162, 0);
			Assert.Equal(0, moon.signal_IsRebel);
			MoonNumbers(moon, 60, 60, 60, 163, 0);
			Assert.Equal(1, moon.signal_IsRebel);
			Click("image_CeaseFire");
			Assert.Equal(0, moon.signal_IsRebel);

			// With two planets already at war, no third one declares.
			var venus = Find<Ctrl_Venus_GR>("Venus_GR");
			var mars = Find<Ctrl_Mars_GR>("Mars_GR");
			venus.population_VEN = venus.ecoPower_VEN = venus.sciTech_VEN = venus.milPower_VEN = 300;
			venus.intimacy_VEN = 0;
			mars.population_MAR = mars.ecoPower_MAR = mars.sciTech_MAR = mars.milPower_MAR = 300;
			mars.intimacy_MAR = 0;
			Frames(2);
			Assert.Equal(2, SpaceCenter.warringPlanets);
			MoonNumbers(moon, 60, 60, 60, 500, 0);
			Assert.Equal(0, moon.signal_IsRebel);
		}

		[Fact]
		public void Alien_hit_forces_a_rebel_colony_into_ceasefire()
		{
			Mission();
			var moon = Find<Ctrl_Moon_GR>("Moon_GR");
			var moonCity = Find<MoonCity_GR>("MoonCity_GR");

			// An alien fleet (A) heads for the Moon, at a random speed. No colony is founded yet, so no
			// battery is armed: founded before, Mars' battery (on the alien's way) would shoot a slow
			// alien down, and the Moon's own growth would declare its war before the alien came.
			Press(KeyCode.A);
			var alien = Engine.FindAll<Ctrl_AlienDroid_GR>().Single();
			Assert.True(Until(() => Vector3.Distance(alien.transform.position, moon.transform.position) < 45, 110), "the alien did not come near the Moon");

			// As it comes near, every colony is founded (8), the Moon grows independent and declares war on its panel.
			Press(KeyCode.Alpha8);
			MoonNumbers(moon, 60, 60, 60, 62, 30);
			Assert.Equal(1, moon.signal_IndependentNation);
			OpenColony("Moon");
			Click("image_DeclareWar");
			Assert.Equal(1, moon.signal_IsRebel);
			Assert.Equal(750, moonCity.city_3_NumRebTroops);

			// Its hit ends the war and brings intimacy back.
			Assert.True(Until(() => moon.signal_IsRebel == 0, 30), "no alien hit on the Moon");
			Assert.InRange(moon.intimacy_MOO, 81, 94);
			Assert.Equal(0, moonCity.city_3_NumRebTroops);
			Assert.Equal(1, moon.signal_IndependentNation);
		}
	}

	public class ColonyWarTests
	{
		/// <summary>Wins a city's battle: Campaign, the city (clicked, or Z and its digit), one infantry to the rebel base.</summary>
		static void WinCity(MonoBehaviour city, int i, int map, bool byKey)
		{
			Click("image_ColonyAttackSmall");
			if (byKey) PressZ(i); else ClickAt(Field<Transform>(city, "point_City_" + i));
			Assert.Equal(map * 10 + i, View.viewPosition);
			Assert.Equal(1, SpaceCenter.colonyWarOn);
			int infantry = Count<Ctrl_GovInfantry_GR>();
			Click("image_ProduceInfantry");
			Frames(1);
			Assert.Equal(infantry + 1, Count<Ctrl_GovInfantry_GR>());
			Assert.True(Until(() => Field<int>(city, "signal_city_" + i + "_MissionStatus") == 1, 5), "the infantry did not reach the rebel base");
			int operations = Field<int>(city, "city_" + i + "_NumOpsGovTroops");
			Frames(1);
			Assert.Equal(0, Field<int>(city, "city_" + i + "_NumRebTroops"));
			Assert.True(Until(() => View.viewPosition == map, 4), "no return to the map");
			// The won city's troops join its operations pool once, not on every frame of the wait.
			Assert.InRange(Field<int>(city, "city_" + i + "_NumOpsGovTroops"), operations, operations + Field<int>(city, "city_" + i + "_NumGovTroops"));
			Assert.Equal(0, SpaceCenter.colonyWarOn);
		}

		[Theory]
		[InlineData("Moon", 1)]
		[InlineData("Venus", 2)]
		[InlineData("Mars", 3)]
		[InlineData("Mercury", 4)]
		public void City_map_battles_end_a_civil_war(string planet, int number)
		{
			Mission();
			var colony = (MonoBehaviour)GameObject.Find(planet + "_GR").GetComponent("Ctrl_" + planet + "_GR");
			var city = (MonoBehaviour)GameObject.Find(planet + "City_GR").GetComponent(planet + "City_GR");
			int map = number * 11;
			Press(KeyCode.Alpha8);
			Press(KeyCode.F8);
			Assert.Equal("Out break of Civil War", Field<string>(colony, "colonyInformation"));
			Assert.Equal(30, Field<int>(colony, "sizeOfDispatchedArmy"));

			OpenCityMap(planet);
			Assert.Equal(map, View.viewPosition);
			Assert.True(Shows("Rebels Cities: 4"));
			for (int i = 1; i <= 9; i++) Assert.Contains(GUI.LastFrame, d => d.text == "City " + i);

			// City 1, clicked: its battle, an infantry produced, the rebel base reached.
			WinCity(city, 1, map, false);
			Assert.Equal(29, Field<int>(colony, "sizeOfDispatchedArmy"));
			Assert.True(Shows("Gov. Cities: 1"));

			// Movement on city 1 brings its troops back to stand-to.
			Click("image_ColonyMoveSmall");
			ClickAt(Field<Transform>(city, "point_City_1"));
			Assert.Equal(30, Field<int>(colony, "sizeOfDispatchedArmy"));
			Frames(1);
			Assert.True(Shows("Gov. Cities: 0"));

			// City 2 by Z and 2; Fallback on it clears its troops and launches the transport home.
			WinCity(city, 2, map, true);
			Click("image_ColonyFallbackSmall");
			ClickAt(Field<Transform>(city, "point_City_2"));
			Assert.Equal(1, Count<Ctrl_TransportRocketGuidedToEarth_GR>());
			// Fallback stays armed, but a city with no troops left launches nothing.
			ClickAt(Field<Transform>(city, "point_City_2"));
			Assert.Equal(1, Count<Ctrl_TransportRocketGuidedToEarth_GR>());
			Assert.Equal(29, Field<int>(colony, "sizeOfDispatchedArmy"));
			Frames(1);
			Assert.True(Shows("Gov. Cities: 0"));

			// City 3: the rebels draw a unit every 2.7 s (one draw in twenty sends none); every unit
			// button produces its own.
			Click("image_ColonyAttackSmall");
			PressZ(3);
			Assert.True(Until(() => Count<Ctrl_RebInfantry_GR>() + Count<Ctrl_RebMissile_GR>() + Count<Ctrl_RebInterceptor_GR>() + Count<Ctrl_RebBomber_GR>() > 0, 6), "no rebel unit");
			foreach (var (button, count) in new (string, Func<int>)[] {
				("image_ProduceRailgun", Count<Ctrl_GovInfantry_GR>), ("image_PruduceMissiles", Count<Ctrl_GovMissile_GR>),
				("image_ProduceAirborne", Count<Ctrl_GovTransporter_GR>), ("image_ProduceInterceptor", Count<Ctrl_GovInterceptor_GR>),
				("image_ProduceBomber", Count<Ctrl_GovBomber_GR>), ("image_ProduceBattleship", Count<Ctrl_GovBattleship_GR>) })
			{
				int before = count();
				Click(button);
				Frames(1);
				Assert.True(count() > before, button + " produced nothing");
			}

			// Back on the map, cities 3 and 4 won as well: no rebels left, the civil war is over.
			OpenCityMap(planet);
			WinCity(city, 3, map, true);
			WinCity(city, 4, map, false);
			Frames(1);
			Assert.Equal(string.Empty, Field<string>(colony, "colonyInformation"));
			Assert.True(Shows("Rebels Cities: 0"));
		}

		[Fact]
		public void Fallback_transport_comes_home_to_stock_with_one_success_effect()
		{
			Mission();
			var city = Find<MoonCity_GR>("MoonCity_GR");
			Press(KeyCode.Alpha8);
			Press(KeyCode.F8);
			OpenCityMap("Moon");
			WinCity(city, 2, 11, true);
			int stock = SpaceCenter.numTransporter;
			Click("image_ColonyFallbackSmall");
			ClickAt(Field<Transform>(city, "point_City_2"));
			Assert.True(Until(() => SpaceCenter.numTransporter > stock, 30), "the transport did not come home");
			Seconds(1);
			Assert.Single(Engine.SceneObjects, g => g.name == "orbitSucess(Clone)");
		}

		static int Hp(MonoBehaviour soldier) => (int)soldier.GetType().GetField("hp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(soldier);

		[Fact]
		public void City_battle_shots_cost_the_other_side_hp()
		{
			Mission();
			Press(KeyCode.Alpha8);
			Press(KeyCode.F8);
			OpenCityMap("Mercury");
			Click("image_ColonyAttackSmall");
			PressZ(1);
			Assert.True(Until(() => Count<Ctrl_RebInfantry_GR>() > 0, 10), "no rebel infantry");
			// An hp lost with no soldier of the other side touching and no colony bomb about is a shot's.
			bool govHit = false, rebHit = false;
			for (int f = 0; f < 600 && !(govHit && rebHit); f++)
			{
				var soldiers = Engine.FindAll<Ctrl_GovInfantry_GR>().Cast<MonoBehaviour>().Concat(Engine.FindAll<Ctrl_RebInfantry_GR>()).ToList();
				var hp = soldiers.ToDictionary(u => u, Hp);
				if (f % 60 == 0) Click("image_ProduceInfantry"); else Frames(1);
				foreach (var u in soldiers.Where(u => Hp(u) < hp[u] && Count<ColonyBombEffect>() == 0))
				{
					bool gov = u is Ctrl_GovInfantry_GR;
					if (soldiers.Any(e => (e is Ctrl_GovInfantry_GR) != gov && Vector3.Distance(e.transform.position, u.transform.position) < 0.25f)) continue;
					if (gov) govHit = true; else rebHit = true;
				}
			}
			Assert.True(govHit && rebHit, $"shots hit: government {govHit}, rebels {rebHit}");
			Assert.Contains(Engine.SceneObjects, g => g.tag == "GovFire");
			Assert.Contains(Engine.SceneObjects, g => g.tag == "RebFire");
		}

		[Fact]
		public void Rebel_colony_surrenders_only_when_every_city_is_won()
		{
			Mission();
			var mercury = Find<Ctrl_Mercury_GR>("Mercury_GR");
			var city = Find<MercuryCity_GR>("MercuryCity_GR");
			Press(KeyCode.Alpha8);
			Press(KeyCode.C);
			mercury.population_MER = mercury.ecoPower_MER = mercury.sciTech_MER = mercury.milPower_MER = 150;
			mercury.intimacy_MER = 10;
			Frames(2);
			Assert.Equal(1, mercury.signal_IsRebel);
			Assert.Equal(10, mercury.sizeOfDispatchedArmy);

			// Eight cities won (by Z and digit, City8 by its name) and the colony still fights.
			OpenCityMap("Mercury");
			for (int i = 1; i <= 8; i++) WinCity(city, i, 44, i < 8);
			Assert.Equal(1, mercury.signal_IsRebel);
			Assert.Equal(750, city.city_9_NumRebTroops);

			// The ninth: the colony surrenders, its panel saying so under its name.
			WinCity(city, 9, 44, false);
			Assert.Equal(0, mercury.signal_IsRebel);
			Assert.Equal(0, mercury.signal_IndependentNation);
			Assert.Equal(0f, mercury.milPower_MER);
			Assert.Equal("The MERCURY Surrender", SpaceCenter.str_ColonyAssert);
			OpenColony("Mercury");
			Assert.Contains(GUI.LastFrame, d => d.text == "MERCURY");
			Assert.Contains(GUI.LastFrame, d => d.text == "War Ended");
		}
	}
}
