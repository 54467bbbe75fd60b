/*
 * Tests that drive a running game scene through the Play helpers and check Earth's funds, the
 * space center's stock and the prices and texts on screen. Each test calls Mission() first, then
 * uses clicks, key presses and frame steps. Debug keys are used as shortcuts for unlocking units,
 * independence, war, maxed upgrades and ending the mission. For the economy, UntilGrowth steps
 * single frames up to Earth's 30 s growth and returns the funds and tax due from just before it.
 * AssertGrowth then removes that tax and checks what is left against the growth range.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Tests.Play;

namespace Tests
{
	/// <summary>Jobs 4, 5 and 20: the production panel, the economy and trade, and the ad that doubles the funds.</summary>
	public class EconomyTests
	{
		/// <summary>
		/// Each read calls Find by name instead of caching, so the controllers are looked up anew
		/// after every Mission().
		/// </summary>
		static Ctrl_Moon_GR Moon => Find<Ctrl_Moon_GR>("Moon_GR");
		static Ctrl_Venus_GR Venus => Find<Ctrl_Venus_GR>("Venus_GR");
		static Ctrl_Mars_GR Mars => Find<Ctrl_Mars_GR>("Mars_GR");
		static Ctrl_Mercury_GR Mercury => Find<Ctrl_Mercury_GR>("Mercury_GR");
		static string NotEnough => Find<LanguageManager_GR>("LanguageManager_GR").selStr_NotEnoughSDFUND;

		/// <summary>Economic power of the four colonies, times the starting tax rate of 10: the tax they owe each 30 s.</summary>
		static float TaxDue(bool loyalOnly = true)
		{
			float eco = 0;
			// With loyalOnly false, independent colonies are counted too. If the counted ecoPower
			// values sum to 2.4, the tax due is 24.
			if (!loyalOnly || Moon.signal_IndependentNation == 0) eco += Moon.ecoPower_MOO;
			if (!loyalOnly || Venus.signal_IndependentNation == 0) eco += Venus.ecoPower_VEN;
			if (!loyalOnly || Mars.signal_IndependentNation == 0) eco += Mars.ecoPower_MAR;
			if (!loyalOnly || Mercury.signal_IndependentNation == 0) eco += Mercury.ecoPower_MER;
			return eco * 10;
		}

		/// <summary>Runs frames up to Earth's 30 s growth; gives the funds and the tax due just before it.</summary>
		static (float funds, float tax) UntilGrowth()
		{
			var earth = Earth;
			float pop = earth.population_EAR;
			// 1860 frames, which the failure message takes to be 31 s at 60 frames per second.
			for (int i = 0; i < 31 * 60; i++)
			{
				// Funds and tax are sampled before every frame, so the pair returned is the one
				// from just before the frame where growth happened.
				float funds = earth.numSDF_EAR, tax = TaxDue();
				Frames(1);
				if (earth.population_EAR != pop)
				{
					// A population rise of 1 to 3 confirms that the change seen was the growth
					// step.
					Assert.InRange(earth.population_EAR - pop, 1, 3);
					return (funds, tax);
				}
			}
			throw new Xunit.Sdk.XunitException("Earth did not grow within 31 s");
		}

		/// <summary>Earth's own growth: 50 to 59 plus 3% of the funds (taken before or after the colonies' tax).</summary>
		static void AssertGrowth(float before, float after, float tax)
		{
			// Example: before 1000 and tax 20 allow growth between 79.99 and 89.61. That is 50 +
			// 30 - 0.01 up to 59 + 1020 × 0.03 + 0.01.
			float growth = after - before - tax;
			Assert.InRange(growth, 50 + before * 0.03f - 0.01f, 59 + (before + tax) * 0.03f + 0.01f);
		}

		static void OpenDeployment()
		{
			// T opens the production panel. The 20 frames pass before the deployment tab is
			// clicked, the same wait the first test uses after clicking Earth.
			Press(KeyCode.T);
			Frames(20);
			Click("image_UnitsDeploymentSmall");
		}

		[Fact]
		public void Production_panel_buys_units_and_upgrades()
		{
			Mission();
			var earth = Earth;
			var sc = SpaceCenter;
			Click("image_TransparentButton");
			Assert.Equal(1, earth.signal_RocketProductionOn);
			Frames(20);
			Click("image_UnitsDeploymentSmall");

			float funds = earth.numSDF_EAR;
			int satellites = sc.numSatellite;
			Click("image_SatelliteRocketButton");
			Assert.Equal(funds - 50, earth.numSDF_EAR);
			Assert.Equal(satellites + 1, sc.numSatellite);

			// The gray missile button, shown before the unlock, neither charges nor adds stock.
			Click("image_NuclearMissileGrayButton");
			Assert.Equal(funds - 50, earth.numSDF_EAR);
			Assert.Equal(0, sc.numNuclearMissile);

			// 40 is below the satellite price of 50, so the purchase is refused and the not-enough
			// text appears after a frame.
			earth.numSDF_EAR = 40;
			Click("image_SatelliteRocketButton");
			Frames(1);
			Assert.Equal(40, earth.numSDF_EAR);
			Assert.Equal(satellites + 1, sc.numSatellite);
			Assert.True(Shows(NotEnough));

			// The debug key 8 unlocks the units (as satellites in every orbit would).
			Press(KeyCode.Alpha8);
			earth.numSDF_EAR = 4000;
			// Stock is a getter so that the count is read again after each click. The prices sum
			// to 3345, which the 4000 covers.
			var units = new (string button, int price, System.Func<int> stock)[]
			{
				("image_NuclearMissileButton", 85, () => sc.numNuclearMissile), ("image_DetectorButton", 125, () => sc.numDetector),
				("image_TransporterButton", 135, () => sc.numTransporter), ("image_MultipleRocketButton", 150, () => sc.numMultipleRocket),
				("image_DispersionProjectileButton", 165, () => sc.numDispersionProjectile), ("image_LaserGunButton", 185, () => sc.numLaserGun),
				("image_SpaceFleetButton", 2500, () => sc.numSpaceFleet),
			};
			foreach (var (button, price, stock) in units)
			{
				// Funds are read again on each pass because the previous purchase lowered them.
				funds = earth.numSDF_EAR;
				int stocked = stock();
				Click(button);
				Assert.Equal(funds - price, earth.numSDF_EAR);
				Assert.Equal(stocked + 1, stock());
			}

			Click("image_UnitsUpgradingSmall");
			funds = earth.numSDF_EAR;
			// 655 is left after the units, enough for the 500 fuel upgrade. Level 1 turns into 2
			// after the next 31 s, and $525M is then shown.
			Click("image_FuelIncreasingButton");
			Assert.Equal(funds - 500, earth.numSDF_EAR);
			Assert.Equal(1, earth.levelFuelIncreasing);
			Seconds(31);
			Assert.Equal(2, earth.levelFuelIncreasing);
			Assert.True(Shows("Lv2"));
			Assert.True(Shows("$525M"));

			Click("image_OperationsBoardSmall");
			Frames(1);
			Assert.Equal(-2, View.viewPosition);
			Assert.True(Shows("Operations"));
		}

		[Fact]
		public void Economy_grows_colonies_pay_tax_and_vessels_pay_on_arrival()
		{
			Mission();
			var earth = Earth;
			// No colony is unlocked yet, so the first growth carries no tax.
			var (before, _) = UntilGrowth();
			AssertGrowth(before, earth.numSDF_EAR, 0);

			Press(KeyCode.Alpha8);
			OpenDeployment();
			// The missile price of $85M shown here must read $86M after the next growth.
			Assert.True(Shows("$85M"));
			float tax;
			(before, tax) = UntilGrowth();
			Assert.True(tax > 0);
			AssertGrowth(before, earth.numSDF_EAR, tax);
			Assert.True(Shows("$86M"));

			// At 60 s the manager sends a vessel each way on every route; the Moon's reaches Earth first.
			var fromMoon = Engine.FindAll<Ctrl_MerchantVessel_ToEarth_GR>().OrderBy(v => Vector3.Distance(v.transform.position, Moon.transform.position)).First();
			Assert.True(Vector3.Distance(fromMoon.transform.position, Moon.transform.position) < 3);
			// The loop ends when Unity's null comparison reports the vessel destroyed. before then
			// holds the funds from the last frame, so the difference is the arrival payment.
			for (int i = 0; i < 15 * 60 && fromMoon != null; i++)
			{
				before = earth.numSDF_EAR;
				Frames(1);
			}
			Assert.True(fromMoon == null, "the Moon's vessel did not reach Earth");
			Assert.InRange(earth.numSDF_EAR - before, 200, 619);

			// War: vessels on the Mars route turn back, the outbound one to Earth, the inbound one to Mars.
			var toMars = Engine.FindAll<Ctrl_MerchantVessel_ToMars_GR>().Single();
			var fromMars = Engine.FindAll<Ctrl_MerchantVessel_ToEarth_GR>().OrderBy(v => Vector3.Distance(v.transform.position, Mars.transform.position)).First();
			// Remaining distances are taken before P declares war. Six seconds later each vessel
			// must be more than 3 units further from where it was headed.
			float toMarsLeft = Vector3.Distance(toMars.transform.position, Mars.transform.position);
			float fromMarsLeft = Vector3.Distance(fromMars.transform.position, earth.transform.position);
			Press(KeyCode.P);
			Assert.Equal(1, Mars.signal_IsRebel);
			Seconds(6);
			Assert.True(Vector3.Distance(toMars.transform.position, Mars.transform.position) > toMarsLeft + 3);
			Assert.True(Vector3.Distance(fromMars.transform.position, earth.transform.position) > fromMarsLeft + 3);
		}

		[Fact]
		public void Ad_doubles_funds_when_finished_or_skipped()
		{
			Mission();
			var earth = Earth;
			var music = Find<AudioManager_GR>("AudioManager_GR");
			float funds = earth.numSDF_EAR;
			try
			{
				Advertisement.NextResult = ShowResult.Finished;
				Click("image_SDFundDouble");
				Assert.True(Advertisement.isShowing);
				// Time is stopped while the ad shows. After two frames both time and sound are
				// back.
				Assert.Equal(0f, Time.timeScale);
				Frames(2);
				Assert.Equal(funds * 2, earth.numSDF_EAR);
				Assert.Equal(1f, Time.timeScale);
				Assert.True(music.soundOn);

				Advertisement.NextResult = ShowResult.Skipped;
				Click("image_SDFundDouble");
				Frames(2);
				// A skipped ad still doubles, giving four times the starting funds. A failed one
				// leaves them unchanged.
				Assert.Equal(funds * 4, earth.numSDF_EAR);

				Advertisement.NextResult = ShowResult.Failed;
				Click("image_SDFundDouble");
				Frames(2);
				Assert.Equal(funds * 4, earth.numSDF_EAR);
				Assert.Equal(1f, Time.timeScale);
				Assert.True(music.soundOn);
			}
			finally { Advertisement.NextResult = ShowResult.Finished; }
		}

		[Fact]
		public void Ad_button_only_under_22000_with_menu_closed()
		{
			var mission = Mission();
			var earth = Earth;
			// The button shows only strictly below 22000, so 21999 brings it back.
			earth.numSDF_EAR = 22000;
			Frames(1);
			Assert.False(Drawn("image_SDFundDouble"));
			earth.numSDF_EAR = 21999;
			Frames(1);
			Assert.True(Drawn("image_SDFundDouble"));
			// Clicking the year text opens the menu, which hides the button. After Back, F11 ends
			// the mission and the button stays hidden.
			Click(mission.updatedYear.ToString());
			Frames(1);
			Assert.False(Drawn("image_SDFundDouble"));
			Click("button_Back");
			Press(KeyCode.F11);
			Assert.Equal(1, mission.missionEnded);
			Assert.False(Drawn("image_SDFundDouble"));
		}

		[Fact]
		public void Upgrade_charges_once_and_stops_at_its_maximum()
		{
			Mission();
			var earth = Earth;
			Press(KeyCode.Alpha8);
			earth.numSDF_EAR = 5000;
			OpenDeployment();
			Click("image_UnitsUpgradingSmall");
			Click("image_FuelIncreasingButton");
			// The second click charges nothing: 5000 − 500 = 4500.
			Click("image_FuelIncreasingButton");
			Assert.Equal(4500, earth.numSDF_EAR);

			Press(KeyCode.U);
			Frames(1);
			// U must set the ten max-level flags so that they sum to 10. The fuel button and every
			// "Lv" label then disappear.
			Assert.Equal(10, earth.isMaxLevelFuel + earth.isMaxLevelSolar + earth.isMaxLevelDetector + earth.isMaxLevelTransporter + earth.isMaxLevelGuide
				+ earth.isMaxLevelMultiple + earth.isMaxLevelDP + earth.isMaxLevelLaser + earth.isMaxLevelFleet + earth.isMaxLevelArmada);
			Assert.False(Drawn("image_FuelIncreasingButton"));
			Assert.DoesNotContain(GUI.LastFrame, d => d.text != null && d.text.StartsWith("Lv"));
		}

		[Fact]
		public void Prices_inflate_at_their_rates_truncated()
		{
			Mission();
			Press(KeyCode.Alpha8);
			OpenDeployment();
			UntilGrowth();
			// Satellite 1.5% of 50 truncates to nothing; the fleet waits for Jupiter and Saturn to be activated.
			foreach (var price in new[] { "$50M", "$86M", "$127M", "$137M", "$153M", "$168M", "$188M", "$2500M" })
				Assert.True(Shows(price), price + " not shown");
		}

		[Fact]
		public void Only_loyal_colonies_pay_tax()
		{
			Mission();
			var earth = Earth;
			Press(KeyCode.Alpha8);
			// O makes the Moon independent. The Moon's ecoPower still makes TaxDue(false)
			// positive, yet the growth is checked against a tax of 0.
			Press(KeyCode.O);
			Assert.Equal(1, Moon.signal_IndependentNation);
			var (before, _) = UntilGrowth();
			Assert.True(TaxDue(loyalOnly: false) > 0);
			AssertGrowth(before, earth.numSDF_EAR, 0);
		}
	}
}
