using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
	/// <summary>Job 18: the camera and its views (planet buttons, outer planets' moons, zoom, the Operations board).</summary>
	public class CameraViewTests
	{
		static Vector3 Cam => View.transform.position;

		static void AssertCameraOver(string body, float z)
		{
			// Moons move on in FixedUpdate after the camera's Update: a frame's step is allowed.
			var p = GameObject.Find(body).transform.position;
			Assert.True(Mathf.Abs(p.x - Cam.x) < 0.1f && Mathf.Abs(p.y - Cam.y) < 0.1f && Mathf.Abs(z - Cam.z) < 0.01f, $"camera at {Cam}, {body} at {p}");
		}

		/// <summary>
		/// Clicks the button whose texture name begins so (a planet button's art changes with its
		/// state: image_MoonGeneral, image_MoonGeneralCSmall ...) and runs one more frame, so the
		/// camera has moved to the new view.
		/// </summary>
		static void Select(string button)
		{
			var b = GUI.LastFrame.LastOrDefault(d => d.kind == "button" && d.Name == button)
				?? GUI.LastFrame.LastOrDefault(d => d.kind == "button" && d.Name != null && d.Name.StartsWith(button));
			Assert.True(b != null, "no button " + button + " drawn");
			Input.Click(b.rect.x + b.rect.width / 2, b.rect.y + b.rect.height / 2);
			Frames(2);
		}

		static bool PlanetButtonsDrawn => GUI.LastFrame.Any(d => d.kind == "button" && d.Name != null && d.Name.StartsWith("image_MoonGeneral"));

		static void HoldKey(KeyCode k, int frames)
		{
			Input.Hold(k);
			Frames(frames);
			Input.Release(k);
			Frames(1);
		}

		/// <summary>A drag at screen x (pixels from the left), moving dy pixels up a frame: one finger as the host's drag command, or two.</summary>
		static void Drag(float x, float dy, int frames, int fingers = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				var t = new Touch { position = new Vector2(x, 360), deltaPosition = new Vector2(0, dy), phase = TouchPhase.Moved };
				if (fingers == 1) Host.Program.Run(new[] { "drag", x.ToString(), "360", "0", (-dy).ToString() });
				else Input.SetTouches(t, t);
				Frames(1);
			}
		}

		/// <summary>
		/// Launches a satellite from Earth and flies it to Jupiter's orbit band: turn right (D) onto
		/// a course below Mars, then boost (V) for four seconds. A satellite that meets an asteroid
		/// group on its way is lost; the next one is launched from Earth's view.
		/// </summary>
		static void FlySatelliteToJupiter(Ctrl_Jupiter_GR jupiter)
		{
			for (int tries = 0; tries < 3 && jupiter.signal_IsActivated_SpaceStation == 0; tries++)
			{
				if (View.viewPosition != 0) Press(KeyCode.H);
				Select("image_SatelliteButton");
				Press(KeyCode.Space);
				Frames(20);
				HoldKey(KeyCode.D, 18);
				Input.Hold(KeyCode.V);
				Frames(240);
				Input.Release(KeyCode.V);
				for (int i = 0; i < 180 && View.viewPosition == -1; i++) Frames(1);
				Frames(2);
			}
		}

		[Fact]
		public void Planet_and_moon_buttons_move_the_camera_and_keys_zoom()
		{
			Mission();
			var jupiter = Find<Ctrl_Jupiter_GR>("Jupiter_GR");
			Assert.DoesNotContain(GUI.LastFrame, d => d.Name != null && d.Name.StartsWith("image_JupiterGeneral"));
			Assert.False(jupiter.jupiterSatellite1.activeSelf);

			FlySatelliteToJupiter(jupiter);
			Assert.Equal(5, View.viewPosition);
			AssertCameraOver("Jupiter_GR", -30);
			Assert.True(jupiter.jupiterSatellite1.activeSelf && jupiter.jupiterSatellite8.activeSelf);
			Assert.Equal(8, SpaceCenter.numSatelliteOnJupiter);
			Assert.Contains(GUI.LastFrame, d => d.kind == "button" && d.Name != null && d.Name.StartsWith("image_JupiterGeneral"));
			foreach (var moon in new[] { "Io", "Europa", "Ganymede", "Callisto" }) Assert.Contains(GUI.LastFrame, d => d.text == moon);

			Frames(20);
			Select("image_SubPlanet1Small");
			Assert.Equal(51, View.viewPosition);
			AssertCameraOver("Io_GR", -3.1f);
			Select("image_SubPlanet1");
			Assert.Equal(5, View.viewPosition);
			AssertCameraOver("Jupiter_GR", -30);

			Press(KeyCode.Alpha8);
			string[] buttons = { "image_MoonGeneral", "image_VenusGeneral", "image_MarsGeneral", "image_MercuryGeneral", "image_JupiterGeneral", "image_SaturnGeneral", "image_UranusGeneral", "image_NeptuneGeneral" };
			string[] bodies = { "Moon_GR", "Venus_GR", "Mars_GR", "Mercury_GR", "Jupiter_GR", "Saturn_GR", "Uranus_GR", "Neptune_GR" };
			float[] z = { -10, -15.5f, -9, -10, -30, -34, -21, -21 };
			for (int i = 0; i < 8; i++)
			{
				Select(buttons[i]);
				Assert.Equal(i + 1, View.viewPosition);
				AssertCameraOver(bodies[i], z[i]);
			}

			Select("image_HomeButtonPressed");
			Assert.Equal(0, View.viewPosition);
			AssertCameraOver("Earth_GR", View.zoomValue);
			float zoom = View.zoomValue;
			HoldKey(KeyCode.Equals, 30);
			Assert.True(View.zoomValue > zoom + 2, "= zooms in");
			AssertCameraOver("Earth_GR", View.zoomValue);
			zoom = View.zoomValue;
			HoldKey(KeyCode.Minus, 20);
			Assert.True(View.zoomValue < zoom - 1.5f, "- zooms out");
			zoom = View.zoomValue;
			Drag(1200, 10, 6);
			Assert.True(View.zoomValue > zoom + 2, "an upward drag on the right zooms in");

			Select("image_TransparentButton");
			Frames(20);
			Select("image_OperationsBoardSmall");
			Assert.Equal(-2, View.viewPosition);
			AssertCameraOver("WorldViewPoint", -400);
			Assert.True(Shows("Own Planets: 4"));
			Assert.True(Shows("Independent Planets: 0"));
			Assert.True(Shows("Warring Planets: 0"));
			Assert.True(Shows("Energy Minerals: 4"));
		}

		[Fact]
		public void Outer_planets_moon_buttons_return_to_their_own_planet()
		{
			Mission();
			Press(KeyCode.Alpha8);

			Select("image_SaturnGeneral");
			Frames(20);
			Select("image_SubPlanet2Small");
			Assert.Equal(62, View.viewPosition);
			AssertCameraOver("Enceladus_GR", -3.1f);
			Select("image_SubPlanet2");
			Assert.Equal(6, View.viewPosition);
			AssertCameraOver("Saturn_GR", -34);

			// The planet's button clears a moon left selected: that moon's button selects it again.
			Select("image_SubPlanet1Small");
			Assert.Equal(61, View.viewPosition);
			Select("image_SaturnGeneral");
			Assert.Equal(6, View.viewPosition);
			Frames(20);
			Select("image_SubPlanet1Small");
			Assert.Equal(61, View.viewPosition);
			AssertCameraOver("Titan_GR", -3.1f);

			Select("image_UranusGeneral");
			Frames(20);
			Select("image_SubPlanet1Small");
			Assert.Equal(71, View.viewPosition);
			AssertCameraOver("Miranda_GR", -1.05f);
			Select("image_SubPlanet1");
			Assert.Equal(7, View.viewPosition);

			Select("image_NeptuneGeneral");
			Frames(20);
			Select("image_SubPlanet1Small");
			Assert.Equal(81, View.viewPosition);
			AssertCameraOver("Triton_GR", -1.05f);
			Select("image_SubPlanet1");
			Assert.Equal(8, View.viewPosition);
			AssertCameraOver("Neptune_GR", -21);
		}

		[Fact]
		public void Zoom_stays_within_its_limits_and_only_a_right_hand_one_finger_drag_zooms()
		{
			Mission();
			// The start-up pull-back ends once the camera is at the zoom-out limit.
			Seconds(6);
			Assert.Equal(0, View.viewPosition);

			HoldKey(KeyCode.Equals, 300);
			Assert.InRange(View.zoomValue, -1.5f, -1.2f);
			HoldKey(KeyCode.Minus, 300);
			Assert.InRange(View.zoomValue, -28.2f, -27.8f);

			Drag(1200, 10, 10);
			float zoom = View.zoomValue;
			Assert.InRange(zoom, -24f, -22f);
			Drag(1000, 10, 10);
			Drag(1200, 10, 10, fingers: 2);
			Assert.Equal(zoom, View.zoomValue);
			Drag(1200, -10, 4);
			Assert.Equal(zoom - 2, View.zoomValue, 3);
		}

		[Fact]
		public void Overview_counts_rebel_colonies_and_gives_way_to_the_menu_and_the_mission_end()
		{
			var mission = Mission();
			Press(KeyCode.Alpha8);
			Press(KeyCode.P);
			Select("image_TransparentButton");
			Frames(20);
			Select("image_OperationsBoardSmall");
			Assert.Equal(-2, View.viewPosition);
			Assert.True(Shows("Independent Planets: 4"));
			Assert.True(Shows("Warring Planets: 4"));
			Assert.False(PlanetButtonsDrawn);
			// O makes the colonies independent without war: the board follows at once.
			Press(KeyCode.O);
			Assert.True(Shows("Independent Planets: 4"));
			Assert.True(Shows("Warring Planets: 0"));

			Select("image_OperationsBoard");
			Assert.Equal(0, View.viewPosition);
			Assert.True(PlanetButtonsDrawn);
			Click(mission.updatedYear.ToString());
			Frames(1);
			Assert.False(PlanetButtonsDrawn);
			Click("button_Back");
			Frames(1);

			Select("image_OperationsBoardSmall");
			Assert.Equal(-2, View.viewPosition);
			Press(KeyCode.F11);
			Assert.Equal(0, View.viewPosition);
			Assert.False(Shows("Own Planets"));
		}
	}
}
