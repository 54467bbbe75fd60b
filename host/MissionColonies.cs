using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>Mission_SC: the four colonies' launch points, batteries and their rebel and RFA prefabs.</summary>
	public static partial class MissionScene
	{
		static void Colonies(Bodies_ b)
		{
			Colony<Ctrl_Moon_GR, InterceptorMOOWeapon_GR, InterceptorMissile_MOO_GR, BomberMOOWeapon_GR, Ctrl_DefensiveBattery_MOO_GR, Ctrl_DGM_MOO_GR>(b.moon, 1, "MoonArmy");
			Colony<Ctrl_Venus_GR, InterceptorVENWeapon_GR, InterceptorMissile_VEN_GR, BomberVENWeapon_GR, Ctrl_DefensiveBattery_VEN_GR, Ctrl_DGM_VEN_GR>(b.venus, 2, "VenusArmy");
			Colony<Ctrl_Mars_GR, InterceptorMARWeapon_GR, InterceptorMissile_MAR_GR, BomberMARWeapon_GR, Ctrl_DefensiveBattery_MAR_GR, Ctrl_DGM_MAR_GR>(b.mars, 3, "MarsArmy");
			Colony<Ctrl_Mercury_GR, InterceptorMERWeapon_GR, InterceptorMissile_MER_GR, BomberMERWeapon_GR, Ctrl_DefensiveBattery_MER_GR, Ctrl_DGM_MER_GR>(b.mercury, 4, "MercuryArmy");
		}

		/// <summary>
		/// One colony: launch points outside the planet (the fleet's within Earth-Moon/6 of it), the colony's
		/// battery with its guided missile, and the prefabs it launches: a missile (tag Enemy), a rebel
		/// fleet and bomber fleet with the colony's own turrets, the RFA fleet and the transport home.
		/// </summary>
		static void Colony<TColony, TFleetGun, TFleetMissile, TBomberGun, TBattery, TBatteryMissile>(GameObject planet, int affiliation, string armyTag)
			where TColony : MonoBehaviour, new() where TFleetGun : MonoBehaviour, new() where TFleetMissile : MonoBehaviour, new()
			where TBomberGun : MonoBehaviour, new() where TBattery : MonoBehaviour, new() where TBatteryMissile : MonoBehaviour, new()
		{
			var p = planet.transform;
			var pos = p.position;
			float r = planet.GetComponent<SphereCollider>().radius;
			var colony = planet.GetComponent<TColony>();
			void Set(string field, object value) => typeof(TColony).GetField(field).SetValue(colony, value);

			// The missiles leave on Earth's side, pointing at Earth, far enough out that their spawn jitter
			// (up to 3.2 across and 3.2 up) keeps them off the planet.
			var toEarth = (EarthPos - pos).normalized;
			var launch = Obj("LaunchPoint", pos + toEarth * (r + 3.6f), p);
			launch.transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(-toEarth.x, toEarth.y) * Mathf.Rad2Deg);
			Set("launchPoint", launch.transform);
			Set("launchfleetPoint", Obj("LaunchFleetPoint", pos + new Vector3(r + 0.8f, 0, 0), p).transform);
			Set("launchbomberPoint", Obj("LaunchBomberPoint", pos + new Vector3(-r - 0.8f, 0, 0), p).transform);

			var missile = Unit<Ctrl_EnemyMissile_GR>(armyTag + "Missile_GR", "Enemy", 0.15f);
			missile.GetComponent<Ctrl_EnemyMissile_GR>().affiliation = affiliation;
			Set("rocket", Prefab(missile));

			var fleetMissile = Prefab(Unit<TFleetMissile>(armyTag + "InterceptorMissile_GR", armyTag, 0.1f));
			var fleet = Unit<Ctrl_RebelInterceptorToEAR_GR>(armyTag + "Fleet_GR", armyTag, 0.3f);
			Turret<TFleetGun>(fleet, fleetMissile);
			Set("rebelfleet", Prefab(fleet));

			var bomberRoot = Obj(armyTag + "BomberFleet_GR", 0, 0);
			var info = Add<RebelBomberFleetInfo_GR>(bomberRoot);
			var bomber = Unit<Ctrl_RebelBomberToEAR_GR>(armyTag + "Bomber_GR", armyTag, 0.35f);
			bomber.transform.SetParent(bomberRoot.transform, false);
			var leader = bomber.GetComponent<Ctrl_RebelBomberToEAR_GR>();
			leader.affiliation = affiliation;
			leader.armadaInfo = bomberRoot;
			info.armadaLeader = bomber;
			Turret<TBomberGun>(bomber, fleetMissile);
			var gun = Prefab(Unit<Ctrl_EnemyLaserGun_GR>(armyTag + "LaserGun_GR", armyTag, 0.1f));
			for (int i = 1; i <= 6; i++)
			{
				var esc = Unit<Ctrl_RebelBomberInterceptor_GR>(armyTag + "BomberEscort" + i, armyTag, 0.15f);
				esc.transform.SetParent(bomberRoot.transform, false);
				esc.transform.localPosition = new Vector3((i % 2 == 0 ? 1 : -1) * 0.5f * ((i + 1) / 2), -0.5f * ((i + 1) / 2), 0);
				var ec = esc.GetComponent<Ctrl_RebelBomberInterceptor_GR>();
				ec.armadaLeader = bomber.transform;
				ec.armadaInfo = bomberRoot;
				ec.raserGun = gun;
				typeof(RebelBomberFleetInfo_GR).GetField("intercepter" + i).SetValue(info, esc);
			}
			Set("rebelBomber", Prefab(bomberRoot));

			var rfa = Unit<Ctrl_RFAToEAR_GR>(armyTag + "RFA_GR", "Rocket", 0.3f);
			var rfaGun = Obj("RFAWeapon_GR", 0, 0, 0, rfa.transform);
			var rw = Add<RFAWeapon_GR>(rfaGun);
			rw.interceptorInfo = rfa;
			rw.missileGun = Prefab(Unit<Ctrl_DGM_EAR_GR>(armyTag + "RFAMissile_GR", "Rocket", 0.1f));
			Set("colonyRFA", Prefab(rfa));

			Set("transportRocketToEarth", Prefab(Unit<Ctrl_TransportRocketGuidedToEarth_GR>(armyTag + "TransportToEarth_GR", "Rocket", 0.2f)));

			// The colony's battery: turrets around the planet pointing outward, children of the battery, which
			// turns itself 1 degree a frame, so that their rays sweep around the planet.
			var battery = Add<TBattery>(Obj(armyTag + "Battery_GR", pos, p));
			var dgm = Prefab(Unit<TBatteryMissile>(armyTag + "DGM_GR", armyTag, 0.1f));
			typeof(TBattery).GetField("rocketDGM").SetValue(battery, dgm);
			for (int i = 1; i <= 6; i++)
			{
				var f = typeof(TBattery).GetField("battery" + i);
				if (f == null) continue;
				var rot = Quaternion.Euler(0, 0, 60 * (i - 1));
				var t = Obj("Battery" + i, pos + rot * new Vector3(0, r + 0.3f, 0), battery.transform);
				t.transform.rotation = rot;
				f.SetValue(battery, t.transform);
			}
		}

		/// <summary>A fleet's turret: a child that launches the given missile and knows its ship.</summary>
		static void Turret<TGun>(GameObject ship, GameObject missile) where TGun : MonoBehaviour, new()
		{
			var t = Obj(typeof(TGun).Name, 0, 0, 0, ship.transform);
			t.transform.localPosition = new Vector3(0, 0.4f, 0);
			var g = Add<TGun>(t);
			typeof(TGun).GetField("interceptorInfo").SetValue(g, ship);
			typeof(TGun).GetField("rocketSelected").SetValue(g, missile);
		}
	}
}
