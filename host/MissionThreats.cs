using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>Mission_SC: asteroids, aliens, trade (merchant vessels, Skylab, asteroid mines) and Earth's battery.</summary>
	public static partial class MissionScene
	{
		static GameObject Asteroid<T>(string name) where T : MonoBehaviour, new() => Prefab(Unit<T>(name, "Asteroid", 0.3f));

		/// <summary>An asteroid group: a few asteroids side by side under one root.</summary>
		static GameObject AsteroidGroup(string name)
		{
			var root = Obj(name, 0, 0);
			for (int i = 0; i < 3; i++)
			{
				var a = Unit<Ctrl_Asteroid_GR>(name + "Asteroid" + i, "Asteroid", 0.3f);
				a.transform.SetParent(root.transform, false);
				a.transform.localPosition = new Vector3(-1 + i, 0.3f * i, 0);
			}
			return Prefab(root);
		}

		static void Threats(Bodies_ b)
		{
			var am = Add<AsteroidManager_GR>(Obj("AsteroidManager_GR", 0, 0));
			am.asteroid1 = Asteroid<Ctrl_Asteroid_GR>("Asteroid1_GR");
			am.asteroid2 = Asteroid<Ctrl_Asteroid_GR>("Asteroid2_GR");
			am.asteroid3 = Asteroid<Ctrl_Asteroid_GR>("Asteroid3_GR");
			am.asteroidGroup1 = AsteroidGroup("AsteroidGroup1_GR");
			am.asteroidGroup2 = AsteroidGroup("AsteroidGroup2_GR");
			am.asteroidGroup3 = AsteroidGroup("AsteroidGroup3_GR");
			// Five spawn points 100 from Earth (within 120, beyond the 79 of the warning), each pointing at Earth,
			// on Earth's far side from the Sun: from elsewhere the Sun's pull bends an asteroid past Earth.
			float[] angles = { 20, 30, 40, 320, 340 };
			for (int i = 0; i < 5; i++)
			{
				var p = Obj("PointAsteroidEAR" + (i + 1), EarthPos + Quaternion.Euler(0, 0, angles[i]) * new Vector3(100, 0, 0));
				p.transform.rotation = Quaternion.Euler(0, 0, angles[i] + 90);
				typeof(AsteroidManager_GR).GetField("pointAsteroidEAR" + (i + 1)).SetValue(am, p.transform);
			}

			var aliens = Add<AlienManager_GR>(Obj("Alien_Manager_GR", 0, 0));
			var droid = Unit<Ctrl_AlienDroid_GR>("AlienDroid_GR", "Alien", 0.4f);
			var dc = droid.GetComponent<Ctrl_AlienDroid_GR>();
			dc.alienboltGreen = Prefab(Unit<Ctrl_AlienBolt_GR>("AlienBoltGreen_GR", "Alien", 0.1f));
			dc.alienboltOrange = Prefab(Unit<Ctrl_AlienBolt_GR>("AlienBoltOrange_GR", "Alien", 0.1f));
			aliens.alienCorps = Prefab(droid);
			// Just outside Neptune, facing the Sun: a droid that set off straight away from its target
			// would see it equally far from its left and right points and never turn back.
			aliens.pointAlienNEP = Obj("PointAlienNEP", NeptunePos + new Vector3(8, 4, 0)).transform;
			aliens.pointAlienNEP.rotation = Quaternion.Euler(0, 0, 90);
		}

		static void Trade(Bodies_ b)
		{
			var mv = Add<Ctrl_MVManager_EAR_GR>(Obj("MVManager_EAR_GR", EarthPos, b.earth.transform));
			mv.pointL1 = Obj("pointL1", EarthPos + new Vector3(-3, 0, 0), mv.transform).transform;
			mv.pointL2 = Obj("pointL2", EarthPos + new Vector3(3, 0, 0), mv.transform).transform;
			// The Moon's vessels start on Earth's side of the Moon, heading for Earth: Earth straight
			// behind a vessel is a tie between its left and right points, and it would never turn.
			mv.pointMoon = Obj("PointMoon", MoonPos + new Vector3(0, -2.5f, 0)).transform;
			mv.pointMoon.rotation = Quaternion.Euler(0, 0, 180);
			mv.pointVenus = Obj("PointVenus", VenusPos + new Vector3(0, 3, 0)).transform;
			mv.pointMars = Obj("PointMars", MarsPos + new Vector3(0, 2.5f, 0)).transform;
			mv.pointMercury = Obj("PointMercury", MercuryPos + new Vector3(0, 3, 0)).transform;
			var toEarth = Prefab(Unit<Ctrl_MerchantVessel_ToEarth_GR>("MerchantVesselToEarth_GR", "Rocket", 0.2f));
			mv.merchantVessel_ToEarth = toEarth;
			mv.merchantVessel_ToMoon = Prefab(Unit<Ctrl_MerchantVessel_ToMoon_GR>("MerchantVesselToMoon_GR", "Rocket", 0.2f));
			mv.merchantVessel_ToVenus = Prefab(Unit<Ctrl_MerchantVessel_ToVenus_GR>("MerchantVesselToVenus_GR", "Rocket", 0.2f));
			mv.merchantVessel_ToMars = Prefab(Unit<Ctrl_MerchantVessel_ToMars_GR>("MerchantVesselToMars_GR", "Rocket", 0.2f));
			mv.merchantVessel_ToMercury = Prefab(Unit<Ctrl_MerchantVessel_ToMercury_GR>("MerchantVesselToMercury_GR", "Rocket", 0.2f));

			var skylab = Add<Ctrl_Skylab_GR>(Obj("Skylab_GR", MercuryPos + new Vector3(0, 4, 0)));
			skylab.target = b.mercury.transform;
			skylab.merchantVesselToEarth = toEarth;

			Vector3[] mines = { JupiterPos + new Vector3(0, -30, 0), SaturnPos + new Vector3(0, -32, 0), new Vector3(380, -25, 0), new Vector3(470, -25, 0) };
			for (int i = 0; i < mines.Length; i++)
			{
				var m = Obj("AsteroidMine" + (i + 1) + "_GR", mines[i], tag: "AsteroidMine");
				Sphere(m, 0.6f);
				var mine = Add<Ctrl_AsteroidMine_GR>(m);
				mine.merchantVesselToEarth = toEarth;
				mine.str_Title = "Asteroid Mine";
				// Its panel shows in the view of the planet it belongs to (Jupiter 5 ... Neptune 8).
				mine.viewAffiliation = 5 + i;
			}
		}

		static void Batteries(Bodies_ b)
		{
			var e = b.earth.transform;
			var battery = Add<Ctrl_DefensiveBattery_EAR_GR>(Obj("DefensiveBattery_EAR_GR", EarthPos, e));
			battery.rocketDGM = Prefab(Unit<Ctrl_DGM_EAR_GR>("DGM_EAR_GR", "Rocket", 0.1f));
			battery.laserDL = Prefab(Unit<Ctrl_Laser_GR>("Laser_GR", "Rocket", 0.1f));
			// The turrets are children of the battery, which turns itself 1 degree a frame: their rays sweep around Earth.
			for (int i = 1; i <= 6; i++)
			{
				var rot = Quaternion.Euler(0, 0, 60 * (i - 1) + 30);
				var t = Obj("Battery" + i, EarthPos + rot * new Vector3(0, 2.6f, 0), battery.transform);
				t.transform.rotation = rot;
				typeof(Ctrl_DefensiveBattery_EAR_GR).GetField("battery" + i).SetValue(battery, t.transform);
			}
			battery.laserBattery = Obj("LaserBattery", EarthPos + new Vector3(0, -2.6f, 0), battery.transform).transform;
			battery.laserBattery.rotation = Quaternion.Euler(0, 0, 180);
		}
	}
}
