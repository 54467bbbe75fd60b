/*
 * Builds the mission scene in one fixed pass: Build clears the shared registry, runs each builder
 * step in turn, then fills whatever script fields are still empty. Bodies makes the Sun, planets
 * and moons and returns them in a Bodies_ record that the later steps read for positions,
 * colliders and scripts. Colonies fetches each colony's script from its planet, so it must run
 * after Bodies. Cities finds the camera by the name MissionView_SC, so Camera must run before it.
 * The position constants below are shared with the other parts of this partial class, which place
 * launch points, spawn points and battlefields relative to them.
 */
using System.Collections.Generic;
using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// Mission_SC: the managers, the camera, the Sun, planets and moons, the launchers and points, the
	/// batteries, and every prefab that a script instantiates. The bodies lie in the plane z = 0 along
	/// +x from the Sun, far enough apart that their gravity bands do not touch; Earth-Moon is 20.
	/// Orbit speeds (the inspector's rotationVelocity) are 0, so the bodies keep their places.
	/// </summary>
	public static partial class MissionScene
	{
		/// <summary>
		/// Other steps offset their objects from these constants, so changing one also moves that
		/// body's launch points, spawn points and battlefield.
		/// </summary>
		public static readonly Vector3 SunPos = new Vector3(0, 0, 0);
		public static readonly Vector3 MercuryPos = new Vector3(45, 0, 0);
		public static readonly Vector3 VenusPos = new Vector3(90, 0, 0);
		public static readonly Vector3 EarthPos = new Vector3(140, 0, 0);
		public static readonly Vector3 MoonPos = new Vector3(140, 20, 0);
		public static readonly Vector3 MarsPos = new Vector3(190, 0, 0);
		public static readonly Vector3 JupiterPos = new Vector3(260, 0, 0);
		public static readonly Vector3 SaturnPos = new Vector3(340, 0, 0);
		public static readonly Vector3 UranusPos = new Vector3(400, 0, 0);
		public static readonly Vector3 NeptunePos = new Vector3(450, 0, 0);

		/// <summary>Script fields that the scripts instantiate: left empty, they get an effect prefab, not a child.</summary>
		static readonly HashSet<string> Instantiated = new HashSet<string>(("explosion orbitSucess scoreSDFund orbitEffect criticalDamage bullets missileGun laser " +
			"bomb explosionHole explosionEarth1 explosionEarth2 sunEffect scoreAsteroids satelliteSoundEffect radarEffect reentryIntoEarth unitDown1 unitDown2 " +
			"showWin testExplosion1 explosionColony1 explosionColony2 explosionColony3 explosionColony4 explosionColony5 alien1 alien2").Split(' '));

		public static void Build()
		{
			// Clears the list of made objects and the effect cache; without it a second Build
			// would pass the previous scene's objects to Fill.
			Begin();
			Managers();
			var bodies = Bodies();
			// Must stay before Cities, which finds this camera by name and sets its battlefield
			// fields.
			Camera(bodies);
			SpaceCenter(bodies);
			Colonies(bodies);
			Cities(bodies);
			Threats(bodies);
			Trade(bodies);
			Batteries(bodies);
			// Runs last so that it sees every object and prefab the steps made. An empty Transform
			// field gets a child point, and an empty GameObject field named in Instantiated gets a
			// shared effect prefab. Any other empty GameObject field gets a child object.
			Fill(Instantiated);
		}

		static void Managers()
		{
			Add<MissionManager_GR>(Obj("MissionManager_GR", 0, 0));
			// The scene turns the intro effect on; without it the year button never appears.
			Add<MissionClientUI_GR>(Obj("MissionClientUI_GR", 0, 0)).startEffect = true;
			Add<AudioManager_GR>(Obj("AudioManager_GR", 0, 0));
			Add<LanguageManager_GR>(Obj("LanguageManager_GR", 0, 0));
			Add<Tutorial_GR>(Obj("Tutorial_GR", 0, 0));
			Add<UnityAds_GR>(Obj("UnityAds_GR", 0, 0));
			// The five buttons are bare objects with no component, so the script has something to
			// switch on and off.
			var controls = Add<ControlOnOff_SC>(Obj("ControlOnOff_SC", 0, 0));
			controls.launchButton = Obj("LaunchButton", 0, 0);
			controls.boosterButton = Obj("BoosterButton", 0, 0);
			controls.nextUnitButton = Obj("NextUnitButton", 0, 0);
			controls.turnLeftButton = Obj("TurnLeftButton", 0, 0);
			controls.turnRightButton = Obj("TurnRightButton", 0, 0);
		}

		/// <summary>The Sun, the planets, Pluto and the moons, each with its script, collider and tag.</summary>
		public class Bodies_
		{
			public GameObject sun, mercury, venus, earth, moon, mars, jupiter, saturn, uranus, neptune, pluto;
		}

		/// <summary>
		/// Adds the script, a trigger sphere of the given radius and the tag. The target is
		/// assigned only when T declares a public instance field named target; otherwise GetField
		/// returns null and the target argument is ignored.
		/// </summary>
		static GameObject Planet<T>(string name, Vector3 pos, float radius, string tag, Transform target) where T : MonoBehaviour, new()
		{
			var go = Obj(name, pos, tag: tag);
			Sphere(go, radius);
			var c = Add<T>(go);
			var t = typeof(T).GetField("target");
			if (t != null) t.SetValue(c, target);
			return go;
		}

		static Bodies_ Bodies()
		{
			var b = new Bodies_();
			// The Sun gets no target. Every planet and Pluto orbit it, and the Moon orbits Earth
			// instead.
			b.sun = Planet<Ctrl_Sun_GR>("Sun_GR", SunPos, 10f, "Sun", null);
			b.mercury = Planet<Ctrl_Mercury_GR>("Mercury_GR", MercuryPos, 2f, "Mercury", b.sun.transform);
			b.venus = Planet<Ctrl_Venus_GR>("Venus_GR", VenusPos, 2f, "Venus", b.sun.transform);
			b.earth = Planet<Ctrl_Earth_GR>("Earth_GR", EarthPos, 2.2f, "Earth", b.sun.transform);
			b.moon = Planet<Ctrl_Moon_GR>("Moon_GR", MoonPos, 0.9f, "Moon", b.earth.transform);
			b.mars = Planet<Ctrl_Mars_GR>("Mars_GR", MarsPos, 0.9f, "Mars", b.sun.transform);
			b.jupiter = Planet<Ctrl_Jupiter_GR>("Jupiter_GR", JupiterPos, 4.5f, "Planet", b.sun.transform);
			b.saturn = Planet<Ctrl_Saturn_GR>("Saturn_GR", SaturnPos, 5.5f, "Planet", b.sun.transform);
			b.uranus = Planet<Ctrl_Uranus_GR>("Uranus_GR", UranusPos, 1.6f, "Planet", b.sun.transform);
			b.neptune = Planet<Ctrl_Neptune_GR>("Neptune_GR", NeptunePos, 1.6f, "Planet", b.sun.transform);
			b.pluto = Planet<Ctrl_Pluto_GR>("Pluto_GR", new Vector3(490, 0, 0), 0.6f, "Planet", b.sun.transform);
			Obj("MaximumRange_SUN", 60, 0);

			// Each moon sits a fixed offset from its parent and takes that parent as its target.
			// All of them are tagged Planet, like the outer planets.
			Planet<Ctrl_Io_GR>("Io_GR", JupiterPos + new Vector3(0, 7, 0), 0.3f, "Planet", b.jupiter.transform);
			Planet<Ctrl_Europa_GR>("Europa_GR", JupiterPos + new Vector3(0, -8, 0), 0.3f, "Planet", b.jupiter.transform);
			Planet<Ctrl_Ganymedes_GR>("Ganymedes_GR", JupiterPos + new Vector3(7, 4, 0), 0.3f, "Planet", b.jupiter.transform);
			Planet<Ctrl_Callitos_GR>("Callitos_GR", JupiterPos + new Vector3(-7, -4, 0), 0.3f, "Planet", b.jupiter.transform);
			Planet<Ctrl_Titan_GR>("Titan_GR", SaturnPos + new Vector3(0, 10, 0), 0.3f, "Planet", b.saturn.transform);
			Planet<Ctrl_Enceladus_GR>("Enceladus_GR", SaturnPos + new Vector3(0, -9, 0), 0.3f, "Planet", b.saturn.transform);
			Planet<Ctrl_Iapetus_GR>("Iapetus_GR", SaturnPos + new Vector3(10, 3, 0), 0.3f, "Planet", b.saturn.transform);
			Planet<Ctrl_Mimas_GR>("Mimas_GR", SaturnPos + new Vector3(-9, -3, 0), 0.3f, "Planet", b.saturn.transform);
			Planet<Ctrl_Miranda_GR>("Miranda_GR", UranusPos + new Vector3(0, 5, 0), 0.3f, "Planet", b.uranus.transform);
			Planet<Ctrl_Triton_GR>("Triton_GR", NeptunePos + new Vector3(0, 5, 0), 0.3f, "Planet", b.neptune.transform);
			// The moons' captions, in the order that Ctrl_View_GR finds the moons.
			var jupiter = b.jupiter.GetComponent<Ctrl_Jupiter_GR>();
			jupiter.str_SubPlanet1 = "Io"; jupiter.str_SubPlanet2 = "Europa"; jupiter.str_SubPlanet3 = "Ganymede"; jupiter.str_SubPlanet4 = "Callisto";
			var saturn = b.saturn.GetComponent<Ctrl_Saturn_GR>();
			saturn.str_SubPlanet1 = "Titan"; saturn.str_SubPlanet2 = "Enceladus"; saturn.str_SubPlanet3 = "Iapetus"; saturn.str_SubPlanet4 = "Mimas";
			b.uranus.GetComponent<Ctrl_Uranus_GR>().str_SubPlanet1 = "Miranda";
			b.neptune.GetComponent<Ctrl_Neptune_GR>().str_SubPlanet1 = "Triton";
			return b;
		}

		static void Camera(Bodies_ b)
		{
			// The camera starts 5 units in front of Earth, in the bodies' plane z = 0.
			var view = Obj("MissionView_SC", EarthPos + new Vector3(0, 0, -5), tag: "MainCamera");
			view.AddComponent<UnityEngine.Camera>();
			var ctrl = Add<Ctrl_View_GR>(view);
			// Both backgrounds sit at local z 100 as children of the camera, so they follow it and
			// stay behind the bodies.
			var bg = Obj("BG_Mission_GR", 0, 0, 100, view.transform);
			Add<BG_Mission_GR>(bg);
			Add<Background_GR>(bg);
			ctrl.bg_Mission = bg;
			ctrl.bg_WorldView = Obj("BG_WorldView_GR", 0, 0, 100, view.transform);
			Add<BG_WorldView_GR>(ctrl.bg_WorldView);
			// Matches the x of the planet row's middle (245) and stands 400 back from it.
			ctrl.worldviewpoint = Obj("WorldViewPoint", 245, 0, -400).transform;
			// Each outer planet's battlefield lies straight below the planet, 12 for Jupiter, 14
			// for Saturn and 6 for Uranus and Neptune. Jupiter's, for example, is at (260, -12,
			// 0).
			ctrl.jupiterBattleField = Obj("JupiterBattleField", JupiterPos.x, JupiterPos.y - 12).transform;
			ctrl.saturnBattleField = Obj("SaturnBattleField", SaturnPos.x, SaturnPos.y - 14).transform;
			ctrl.uranusBattleField = Obj("UranusBattleField", UranusPos.x, UranusPos.y - 6).transform;
			ctrl.neptuneBattleField = Obj("NeptuneBattleField", NeptunePos.x, NeptunePos.y - 6).transform;
		}
	}
}
