using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// Mission_SC: the four colonies' city maps. Each city is a clickable object in front of its planet
	/// (tags City1..City7, names City8 and City9), in a 3x3 grid that the map view (camera 2 in front of
	/// the cities) shows between the panel's labels and buttons; each has a battlefield far from the solar
	/// system with ground (Land), the two bases (GovBase left, RebBase right) at the edges of the battle
	/// view (camera 1.1 in front, about 2.3 wide) and the spawn points of both sides just inside them.
	/// Government units walk right along +x, rebels left.
	/// </summary>
	public static partial class MissionScene
	{
		static void Cities(Bodies_ b)
		{
			Obj("SRStart", 0, -2000);
			Obj("SREnd", 10, -2000);
			var view = GameObject.Find("MissionView_SC").GetComponent<Ctrl_View_GR>();
			// The map views' cameras (Ctrl_View_GR.cs, views 11 22 33 44) stand at z -3.5, -7, -3.5, -3.5.
			City<MoonCity_GR>("MoonCity_GR", b.moon, "moon", 1000, view, -3.5f);
			City<VenusCity_GR>("VenusCity_GR", b.venus, "venus", 1100, view, -7f);
			City<MarsCity_GR>("MarsCity_GR", b.mars, "mars", 1200, view, -3.5f);
			City<MercuryCity_GR>("MercuryCity_GR", b.mercury, "mercury", 1300, view, -3.5f);
		}

		static void City<T>(string name, GameObject planet, string prefix, float fieldY, Ctrl_View_GR view, float mapCameraZ) where T : MonoBehaviour, new()
		{
			var map = Add<T>(Obj(name, planet.transform.position));
			void Set(string field, object value) => typeof(T).GetField(field).SetValue(map, value);
			var pos = planet.transform.position;
			// The cities stand in front of the planet's collider, so a click on the map hits them first.
			float front = -planet.GetComponent<SphereCollider>().radius - 0.5f;
			// The grid is sized to its distance from the map's camera, so every map shows it alike (as the
			// Moon's, 2.1 away): Mercury's, 1 away, would else spread under the top bar and off the screen.
			float scale = (front - mapCameraZ) / 2.1f;
			for (int i = 1; i <= 9; i++)
			{
				var city = Obj(i <= 7 ? prefix + "City" + i : "City" + i, pos + new Vector3(((i - 1) % 3 - 1) * scale, (1 - (i - 1) / 3) * 0.45f * scale, front), tag: i <= 7 ? "City" + i : null);
				Sphere(city, 0.25f * scale);
				Set("point_City_" + i, city.transform);
				Set("str_City_" + i, "City " + i);

				var field = new Vector3(1000 + 30 * i, fieldY, 0);
				typeof(Ctrl_View_GR).GetField(prefix + "BattleField" + i).SetValue(view, Obj(prefix + "BattleField" + i, field).transform);
				var land = Obj("Land", field + new Vector3(0, -0.3f, 0), tag: "Land");
				land.AddComponent<BoxCollider>().size = new Vector3(5, 0.2f, 2);
				land.GetComponent<BoxCollider>().isTrigger = true;
				Sphere(Obj("GovBase", field + new Vector3(-1.8f, 0, 0), tag: "GovBase"), 0.5f);
				Sphere(Obj("RebBase", field + new Vector3(1.8f, 0, 0), tag: "RebBase"), 0.5f);
				Set("point_City" + i + "_GenGovUnits", Obj("GenGovUnits", field + new Vector3(-1.2f, 0, 0)).transform);
				Set("point_City" + i + "_GenGovAir", Obj("GenGovAir", field + new Vector3(-1.2f, 0.5f, 0)).transform);
				var reb = Obj("GenRebUnits", field + new Vector3(1.2f, 0, 0));
				Set("point_City" + i + "_GenRebUnits", reb.transform);
				Set("point_City" + i + "_GenRebAir", Obj("GenRebAir", field + new Vector3(1.2f, 0.5f, 0)).transform);
			}

			Set("govUnit_Infantry", Prefab(Infantry<Ctrl_GovInfantry_GR>(prefix + "GovInfantry_GR", "Rocket", 0.08f, 1, "GovFire")));
			Set("govUnit_Rail", Prefab(Infantry<Ctrl_GovInfantry_GR>(prefix + "GovRail_GR", "Rocket", 0.1f, 1, "GovFire")));
			var govMissile = Unit<Ctrl_GovMissile_GR>(prefix + "GovMissile_GR", "Rocket", 0.1f);
			ColonyBombs(govMissile.GetComponent<Ctrl_GovMissile_GR>());
			Set("govUnit_Missiles", Prefab(govMissile));
			var airborne = Unit<Ctrl_GovAirborne_GR>(prefix + "GovAirborne_GR", "Rocket", 0.1f);
			airborne.GetComponent<Ctrl_GovAirborne_GR>().govInfantry = typeof(T).GetField("govUnit_Infantry").GetValue(map) as GameObject;
			var transporter = Unit<Ctrl_GovTransporter_GR>(prefix + "GovTransporter_GR", "Rocket", 0.2f);
			transporter.GetComponent<Ctrl_GovTransporter_GR>().airborneUnits = Prefab(airborne);
			Set("govUnit_Airborne", Prefab(transporter));
			Set("govUnit_Interceptor", Prefab(Unit<Ctrl_GovInterceptor_GR>(prefix + "GovInterceptor_GR", "Rocket", 0.15f)));
			Set("govUnit_Bomber", Prefab(Unit<Ctrl_GovBomber_GR>(prefix + "GovBomber_GR", "Rocket", 0.2f)));
			Set("govUnit_Battleship", Prefab(Unit<Ctrl_GovBattleship_GR>(prefix + "GovBattleship_GR", "Rocket", 0.3f)));

			var rebInfantry = Prefab(Infantry<Ctrl_RebInfantry_GR>(prefix + "RebInfantry_GR", "Enemy", 0.08f, -1, "RebFire"));
			foreach (var f in new[] { "rebUnit_Infantry", "rebUnit_Rail", "rebUnit_Tank", "rebUnit_Armor", "rebUnit_SP" }) Set(f, rebInfantry);
			var rebMissile = Unit<Ctrl_RebMissile_GR>(prefix + "RebMissile_GR", "Enemy", 0.1f);
			ColonyBombs(rebMissile.GetComponent<Ctrl_RebMissile_GR>());
			Set("rebUnit_Missiles", Prefab(rebMissile));
			Set("rebUnit_Interceptor", Prefab(Unit<Ctrl_RebInterceptor_GR>(prefix + "RebInterceptor_GR", "Enemy", 0.15f)));
			Set("rebUnit_Bomber", Prefab(Unit<Ctrl_RebBomber_GR>(prefix + "RebBomber_GR", "Enemy", 0.2f)));
		}

		/// <summary>
		/// A soldier walking along +x (side 1, government) or -x (side -1, rebels): its three weapon
		/// points stand just ahead of it and aim along its walk, level and 10 degrees up and down; its
		/// bullet (tag GovFire or RebFire, a small trigger) is pushed along its up, as a Rigidbody with
		/// a ConstantForce, and goes by DestoryExpolosionByTime.
		/// </summary>
		static GameObject Infantry<T>(string name, string tag, float radius, float side, string fire) where T : MonoBehaviour, new()
		{
			var go = Unit<T>(name, tag, radius);
			var unit = go.GetComponent<T>();
			foreach (var (field, angle) in new[] { ("point_Weapon", 0f), ("point_WeaponUp", 10f), ("point_WeaponDown", -10f) })
			{
				var point = Obj(field, go.transform.position + new Vector3(side * (radius + 0.05f), 0, 0), go.transform);
				point.transform.rotation = Quaternion.Euler(0, 0, side * (angle - 90));
				typeof(T).GetField(field).SetValue(unit, point.transform);
			}
			var bullet = Obj(fire + "Bullet", 0, 0, tag: fire);
			Sphere(bullet, 0.03f);
			Body(bullet);
			bullet.AddComponent<ConstantForce>().relativeForce = new Vector3(0, 30, 0);
			Add<DestoryExpolosionByTime>(bullet);
			typeof(T).GetField("bullets").SetValue(unit, Prefab(bullet));
			return go;
		}

		/// <summary>The five colony-bomb explosions of a city missile (tag ColonyBomb, with a hole).</summary>
		static void ColonyBombs(MonoBehaviour missile)
		{
			for (int i = 1; i <= 5; i++)
			{
				var bomb = Obj("ExplosionColony" + i, 0, 0, tag: "ColonyBomb");
				Sphere(bomb, 0.6f);
				Body(bomb).isKinematic = true;
				Add<ColonyBombEffect>(bomb);
				missile.GetType().GetField("explosionColony" + i).SetValue(missile, Prefab(bomb));
			}
		}
	}
}
