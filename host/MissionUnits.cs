using UnityEngine;
using UnityEngine.EventSystems;
using static Host.Build;

namespace Host
{
	/// <summary>Mission_SC: the space center on Earth, its launchers and the player's unit prefabs.</summary>
	public static partial class MissionScene
	{
		/// <summary>A flying unit: trigger sphere, rigidbody, tag and its script; Fill adds its points and effects.</summary>
		static GameObject Unit<T>(string name, string tag = "Rocket", float radius = 0.2f) where T : MonoBehaviour, new()
		{
			var go = Obj(name, 0, 0, tag: tag);
			Sphere(go, radius);
			Body(go);
			Add<T>(go);
			return go;
		}

		static void SpaceCenter(Bodies_ b)
		{
			var e = b.earth.transform;
			// Launchers turn with Earth; a unit starts 2.8 from Earth's centre, pointing outward (+y).
			Obj("SCLauncher", EarthPos + new Vector3(0, 2.8f, 0), e);
			Obj("SCLauncherL", EarthPos + new Vector3(-0.3f, 2.8f, 0), e);
			Obj("SCLauncherR", EarthPos + new Vector3(0.3f, 2.8f, 0), e);
			var sc = Add<Ctrl_SpaceCenter_GR>(Obj("SpaceCenter_GR", EarthPos));
			sc.launcherLL = Obj("SCLauncherLL", EarthPos + new Vector3(-0.6f, 2.8f, 0), e).transform;
			sc.launcherRR = Obj("SCLauncherRR", EarthPos + new Vector3(0.6f, 2.8f, 0), e).transform;
			sc.launcherMR = Obj("SCLauncherMR", EarthPos + new Vector3(0, 2.9f, 0), e).transform;
			sc.raserLauncher = Obj("RaserLauncher", EarthPos + new Vector3(0, 2.9f, 0), e).transform;
			sc.raserLauncherL = Obj("RaserLauncherL", EarthPos + new Vector3(-0.25f, 2.9f, 0), e).transform;
			sc.raserLauncherR = Obj("RaserLauncherR", EarthPos + new Vector3(0.25f, 2.9f, 0), e).transform;
			sc.raserLauncherLL = Obj("RaserLauncherLL", EarthPos + new Vector3(-0.5f, 2.9f, 0), e).transform;
			sc.raserLauncherRR = Obj("RaserLauncherRR", EarthPos + new Vector3(0.5f, 2.9f, 0), e).transform;
			// The space launcher (fleets and battleships) stands beside the main launcher.
			sc.launcherSpace = Obj("SCLauncherSpace", EarthPos + new Vector3(1f, 3.6f, 0), e).transform;
			sc.aimPoint = Obj("AimPoint", EarthPos + new Vector3(0, 6f, 0), e).transform;

			var sat = Unit<Ctrl_SatelliteRocket_GR>("SatelliteRocket_GR", "Satellite");
			var satCtrl = sat.GetComponent<Ctrl_SatelliteRocket_GR>();
			satCtrl.asteroidGroup = AsteroidGroup("AsteroidGroupForSatellite_GR");
			// The group that a far flight may meet appears well ahead of the satellite, coming at it.
			satCtrl.pointAsteroid = Obj("pointAsteroid", 0, 15, 0, sat.transform).transform;
			satCtrl.pointAsteroid.localRotation = Quaternion.Euler(0, 0, 180);
			sc.satellite = Prefab(sat);
			sc.nuclearmissile = Prefab(Unit<Ctrl_NuclearMissile_GR>("NuclearMissile_GR"));
			sc.nuclearmissileGuidedToMoon = Prefab(Unit<Ctrl_NuclearMissileGuidedToMoon_GR>("NuclearMissileGuidedToMoon_GR"));
			sc.nuclearmissileGuidedToVenus = Prefab(Unit<Ctrl_NuclearMissileGuidedToVenus_GR>("NuclearMissileGuidedToVenus_GR"));
			sc.nuclearmissileGuidedToMars = Prefab(Unit<Ctrl_NuclearMissileGuidedToMars_GR>("NuclearMissileGuidedToMars_GR"));
			sc.nuclearmissileGuidedToMercury = Prefab(Unit<Ctrl_NuclearMissileGuidedToMercury_GR>("NuclearMissileGuidedToMercury_GR"));

			var mine = Unit<Ctrl_SpaceMine_GR>("SpaceMine_GR", "SpaceMine", 0.3f);
			var detector = Unit<Ctrl_Detector_GR>("Detector_GR");
			var radar = Obj("Radar_GR", 0, 0, 0, detector.transform);
			var radarGR = Add<Radar_GR>(radar);
			// The radar's three arms point 125 degrees apart: with its 15-degree turn a step their rays sweep the circle every 5 degrees in 8 steps.
			for (int i = 1; i <= 3; i++)
			{
				var p = Obj("pointRadar" + i, 0, 0, 0, radar.transform);
				p.transform.localRotation = Quaternion.Euler(0, 0, 125 * (i - 1));
				p.transform.localPosition = p.transform.localRotation * new Vector3(0, 0.5f, 0);
				typeof(Radar_GR).GetField("pointRadar" + i).SetValue(radarGR, p.transform);
			}
			var det = detector.GetComponent<Ctrl_Detector_GR>();
			det.spaceMine = Prefab(mine);
			det.asteroid_OneTime = Asteroid<Ctrl_Asteroid_GR>("AsteroidOneTime_GR");
			// Mines drop behind the detector; its one-off asteroid appears far ahead, for its radar to find.
			det.point_SpaceMine = Obj("point_SpaceMine", 0, -1, 0, detector.transform).transform;
			det.pos_Asteroid_OneTime = Obj("pos_Asteroid_OneTime", 0, 40, 0, detector.transform).transform;
			sc.detector = Prefab(detector);

			var defensive = Unit<Ctrl_DGM_EAR_GR>("DefensiveMissileTransporter_GR", "Rocket", 0.1f);
			sc.transporter = Prefab(Transporter<Ctrl_TransportRocket_GR>("TransportRocket_GR", defensive));
			sc.transporterGuidedToMoon = Prefab(Transporter<Ctrl_TransportRocketGuidedToMoon_GR>("TransportRocketGuidedToMoon_GR", defensive));
			sc.transporterGuidedToVenus = Prefab(Transporter<Ctrl_TransportRocketGuidedToVenus_GR>("TransportRocketGuidedToVenus_GR", defensive));
			sc.transporterGuidedToMars = Prefab(Transporter<Ctrl_TransportRocketGuidedToMars_GR>("TransportRocketGuidedToMars_GR", defensive));
			sc.transporterGuidedToMercury = Prefab(Transporter<Ctrl_TransportRocketGuidedToMercury_GR>("TransportRocketGuidedToMercury_GR", defensive));
			Prefab(defensive);

			// Multiple rocket: one rocket and six more that NumMP_GR switches on by level.
			var mp = Unit<Ctrl_MultipleRocket_GR>("MultipleRocket_GR");
			var numMP = Add<NumMP_GR>(mp);
			for (int i = 1; i <= 6; i++)
			{
				var added = Unit<Ctrl_MultipleRocket_GR>("AddedMP" + i);
				added.transform.SetParent(mp.transform, false);
				// Just behind the rocket's sides: at the launcher all of them stay outside Earth's 2.4 crash radius.
				added.transform.localPosition = new Vector3((i % 2 == 0 ? 1 : -1) * 0.25f * ((i + 1) / 2), -0.1f * ((i + 1) / 2), 0);
				typeof(NumMP_GR).GetField("addedMP" + i).SetValue(numMP, added);
			}
			sc.multipleRocket = Prefab(mp);

			var dp = Unit<Ctrl_DispersionProjectile>("DispersionProjectile_GR");
			var dpc = dp.GetComponent<Ctrl_DispersionProjectile>();
			dpc.subDP = Prefab(Unit<Ctrl_SubDP_GR>("SubDP_GR", "Rocket", 0.1f));
			for (int i = 1; i <= 18; i++)
			{
				var p = Obj("pos_subDP" + i, 0, 0, 0, dp.transform);
				p.transform.localPosition = Quaternion.Euler(0, 0, i * 20) * new Vector3(0, 0.4f, 0);
				p.transform.localRotation = Quaternion.Euler(0, 0, i * 20);
				typeof(Ctrl_DispersionProjectile).GetField("pos_subDP" + i).SetValue(dpc, p.transform);
			}
			sc.dispersionProjectile = Prefab(dp);

			sc.raserGun = Prefab(Unit<Ctrl_LaserGun_GR>("LaserGun_GR", "Rocket", 0.1f));

			var escortGun = Prefab(Unit<Ctrl_LaserGun_GR>("EscortLaserGun_GR", "Rocket", 0.1f));
			sc.spaceFleet = Prefab(Formation<Ctrl_SpaceFleet_GR, NumInterceptor_GR>("SpaceFleet_GR", 6, escortGun));
			sc.spaceBattleship = Prefab(Formation<Ctrl_SpaceBattleship_GR, NumBattleship_GR>("SpaceBattleship_GR", 9, escortGun));

			// The five on-screen buttons (made with ControlOnOff_SC): their event triggers call the space center on press and release.
			var controls = GameObject.Find("ControlOnOff_SC").GetComponent<ControlOnOff_SC>();
			OnPointer(controls.launchButton, EventTriggerType.PointerDown, sc.LaunchButton);
			OnPointer(controls.boosterButton, EventTriggerType.PointerDown, () => sc.BoosterButton(true));
			OnPointer(controls.boosterButton, EventTriggerType.PointerUp, () => sc.BoosterButton(false));
			OnPointer(controls.nextUnitButton, EventTriggerType.PointerDown, sc.NextUnitButton);
			OnPointer(controls.turnLeftButton, EventTriggerType.PointerDown, () => sc.TurnLeftButton(true));
			OnPointer(controls.turnLeftButton, EventTriggerType.PointerUp, () => sc.TurnLeftButton(false));
			OnPointer(controls.turnRightButton, EventTriggerType.PointerDown, () => sc.TurnRightButton(true));
			OnPointer(controls.turnRightButton, EventTriggerType.PointerUp, () => sc.TurnRightButton(false));
		}

		/// <summary>An entry of the object's EventTrigger (added once) that calls a method on this pointer event.</summary>
		static void OnPointer(GameObject button, EventTriggerType id, System.Action call)
		{
			var trigger = button.GetComponent<EventTrigger>() ?? button.AddComponent<EventTrigger>();
			var entry = new EventTrigger.Entry { eventID = id };
			entry.callback.AddListener(_ => call());
			trigger.triggers.Add(entry);
		}

		/// <summary>A transporter with its defensive turret (DefensiveMissile_Transporter_GR) as a child.</summary>
		static GameObject Transporter<T>(string name, GameObject defensiveMissile) where T : MonoBehaviour, new()
		{
			var t = Unit<T>(name);
			var turret = Obj("DefensiveMissile_Transporter_GR", 0, 0, 0, t.transform);
			Add<DefensiveMissile_Transporter_GR>(turret).defensiveMissile = defensiveMissile;
			return t;
		}

		/// <summary>
		/// A fleet: a root holding the formation script (NumInterceptor_GR or NumBattleship_GR), its leader
		/// and the escorts that the formation switches on by level.
		/// </summary>
		static GameObject Formation<TLeader, TInfo>(string name, int escorts, GameObject gun) where TLeader : MonoBehaviour, new() where TInfo : MonoBehaviour, new()
		{
			var root = Obj(name, 0, 0);
			var info = Add<TInfo>(root);
			var leader = Unit<TLeader>(name + "Leader", "Rocket", 0.3f);
			leader.transform.SetParent(root.transform, false);
			bool fleet = typeof(TInfo) == typeof(NumInterceptor_GR);
			typeof(TInfo).GetField(fleet ? "formationLeader" : "armadaLeader").SetValue(info, leader);
			typeof(TLeader).GetField(fleet ? "formationInfo" : "armadaInfo").SetValue(leader.GetComponent<TLeader>(), root);
			for (int i = 1; i <= escorts; i++)
			{
				var esc = Unit<Ctrl_SpaceInterceptor_GR>(name + "Interceptor" + i, "Rocket", 0.15f);
				esc.transform.SetParent(root.transform, false);
				esc.transform.localPosition = new Vector3((i % 2 == 0 ? 1 : -1) * 0.5f * ((i + 1) / 2), -0.5f * ((i + 1) / 2), 0);
				var si = esc.GetComponent<Ctrl_SpaceInterceptor_GR>();
				si.raserGun = gun;
				if (fleet) { si.formationLeader = leader.transform; si.formationInfo = root; si.armadaLeader = leader.transform; si.armadaInfo = root; }
				else { si.armadaLeader = leader.transform; si.armadaInfo = root; si.formationLeader = leader.transform; si.formationInfo = root; }
				typeof(TInfo).GetField("intercepter" + i).SetValue(info, esc);
			}
			var gunField = typeof(TLeader).GetField("raserGun");
			gunField?.SetValue(leader.GetComponent<TLeader>(), gun);
			return root;
		}
	}
}
