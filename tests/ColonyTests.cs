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

		public static T Field<T>(object script, string name) => (T)script.GetType().GetField(name).GetValue(script);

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
		public void Colony_founded_by_transport_grows_solves_a_shortage_pays_tax_and_goes_independent()
		{
			UnityEngine.Random.InitState(15);
			Mission();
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
			moon.population_MOO = 60; moon.ecoPower_MOO = 60; moon.sciTech_MOO = 60; moon.milPower_MOO = 70;
			Assert.True(moon.intimacy_MOO < 45);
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
	}
	public class RebellionTests
	{
		/// <summary>Jumps the Moon colony's numbers ahead, as its growth would in time, and runs a frame or two.</summary>
		static void MoonNumbers(Ctrl_Moon_GR moon, float average, float military, float intimacy)
		{
			moon.population_MOO = moon.ecoPower_MOO = moon.sciTech_MOO = (average * 4 - military) / 3;
			moon.milPower_MOO = military;
			moon.intimacy_MOO = intimacy;
			Frames(2);
		}

		[Fact]
		public void Rebel_colony_attacks_Earth_a_loyal_one_helps_and_ceasefire_ends_it()
		{
			UnityEngine.Random.InitState(16);
			Mission();
			var moon = Find<Ctrl_Moon_GR>("Moon_GR");
			var venus = Find<Ctrl_Venus_GR>("Venus_GR");
			Press(KeyCode.Alpha8);
			venus.milPower_VEN = 30;

			// The Moon, grown strong with low intimacy, goes independent and declares war.
			MoonNumbers(moon, 75, 90, 30);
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

			// Ceasefire before any approval: the Moon is loyal again, Earth loses most of its funds and its research.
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
	}
}
