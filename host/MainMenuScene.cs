using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>MainMenu_SC: the menu's objects, its spawn points and the rocket and asteroid prefabs.</summary>
	public static class MainMenuScene
	{
		/// <summary>The scene's inspector value for MainDataManager_SC.missionSaved.</summary>
		public static bool MissionSaved;

		public static void Build()
		{
			var cam = Obj("Main Camera", 0, 0, -20, tag: "MainCamera");
			cam.AddComponent<Camera>();

			Add<MainClientUI_GR>(Obj("MainClientUI_GR", 0, 0));
			Add<MainDataManager_SC>(Obj("MainDataManager_SC", 0, 0)).missionSaved = MissionSaved;
			Add<MainSound_GR>(Obj("MainSound_GR", 0, 0));
			Add<IntroSound_GR>(Obj("IntroSound_GR", 0, 0));
			Add<RotateBG_Main_GR>(Obj("Background_Main", 0, 0, 50));

			var earth = Obj("MainEarth_GR", 0, -9, 0, tag: "Earth");
			Sphere(earth, 1f);
			var moon = Obj("MainMoon_GR", 6, -7, 0, tag: "Moon");
			Sphere(moon, 0.3f);
			Add<Ctrl_SkylabMain_GR>(Obj("SkylabMain_GR", 0, -7.5f)).target = earth.transform;
			var iss = Add<Ctrl_ISSMain_GR>(Obj("ISSMain_GR", 1.5f, -9));
			iss.target = earth.transform;
			iss.rotationVelocity = 20;

			var explosion = Effect("Explosion");

			var drifting = Obj("AsteroidForMain_GR", -8, 4, -0.01f, tag: "Asteroid");
			Sphere(drifting, 0.3f);
			Body(drifting);
			var forMain = Add<AsteroidForMain_GR>(drifting);
			forMain.explosion = explosion;
			forMain.earth = earth.transform;
			forMain.moon = moon.transform;

			// Menu rocket: flies along its up axis from the lower spawn points.
			var rocket = Obj("RocketMain_GR", 0, 0, tag: "Rocket");
			Sphere(rocket, 0.2f);
			Body(rocket);
			var ctrlRocket = Add<Ctrl_RocketMain_GR>(rocket);
			ctrlRocket.explosion = explosion;
			ctrlRocket.booster = Obj("booster", 0, -0.3f, 0, rocket.transform);
			ctrlRocket.burningEffect = Obj("burningEffect", 0, -0.3f, 0, rocket.transform);
			Prefab(rocket);

			// Menu asteroid: falls along its up axis (turned down) from the upper spawn points.
			var asteroid = Obj("AsteroidMain_GR", 0, 0, tag: "Asteroid");
			Sphere(asteroid, 0.3f);
			Body(asteroid);
			Add<Ctrl_AsteroidMain_GR>(asteroid).explosion = explosion;
			Prefab(asteroid);

			var actions = Add<MainActionManager_GR>(Obj("MainActionManager_GR", 0, 0));
			actions.rocket = rocket;
			actions.asteroid = asteroid;
			// Each rocket point lies 12 below its asteroid point, so the pair meets about 2 s after spawning.
			var down = Quaternion.Euler(0, 0, 180);
			for (int i = 1; i <= 5; i++)
			{
				float x = -8 + 4 * (i - 1);
				var r = Obj("point_Rocket" + i, x, -6, -0.05f);
				var a = Obj("point_Asteroid" + i, x, 6, -0.05f);
				a.transform.rotation = down;
				typeof(MainActionManager_GR).GetField("point_Rocket" + i).SetValue(actions, r.transform);
				typeof(MainActionManager_GR).GetField("point_Asteroid" + i).SetValue(actions, a.transform);
			}
		}
	}
}
