// Stand-in of the Unity engine (not the engine): immediate-mode GUI that records what each frame draws,
// keyboard, mouse and touch input queued by the host, sound as state and the ad service.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyleState { public Color textColor = Color.black; public Texture2D background; }

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool wordWrap, richText;
		public GUIStyle() { }
		/// <summary>
		/// Unity's copy constructor copies every setting into new state objects; this one shares
		/// the normal state object with the source and leaves hover and active new.
		/// </summary>
		public GUIStyle(GUIStyle other) { if (other != null) { normal = other.normal; fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment; wordWrap = other.wordWrap; richText = other.richText; } }
		/// <summary>Width: half the font size a character, height: the font size a line (12 when unset).</summary>
		public Vector2 CalcSize(GUIContent content)
		{
			int fs = fontSize > 0 ? fontSize : 12;
			var lines = (content?.text ?? "").Split('\n');
			return new Vector2(lines.Max(l => l.Length) * fs * 0.5f, lines.Length * fs * 1.2f);
		}
		/// <summary>
		/// Width and wordWrap are ignored here, so text never wraps into more lines as Unity's
		/// would.
		/// </summary>
		public float CalcHeight(GUIContent content, float width) => CalcSize(content).y;
	}

	public class GUIContent
	{
		public string text; public Texture image; public string tooltip;
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
	}

	/// <summary>One thing drawn in a frame: "label", "button" or "texture", with its text or texture name.</summary>
	public class Drawn
	{
		public string kind, text, texture; public Rect rect;
		public string Name => texture ?? text;
		public override string ToString() => $"{kind} {(texture != null ? "[" + texture + "]" : "")}{(text != null ? " \"" + text.Replace("\n", "\\n") + "\"" : "")} {rect}";
	}

	public static class GUI
	{
		static List<Drawn> current = new List<Drawn>();
		/// <summary>What the last frame drew, in order.</summary>
		public static List<Drawn> LastFrame { get; private set; } = new List<Drawn>();
		static readonly Queue<Vector2> clicks = new Queue<Vector2>();
		static Vector2? click;
		public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
		public static int depth;
		public static bool enabled = true;
		public static GUISkin skin = new GUISkin();

		/// <summary>Queues a click at a GUI point (origin top left) for the next frame.</summary>
		public static void QueueClick(float x, float y) => clicks.Enqueue(new Vector2(x, y));
		internal static void ClearClicks() => clicks.Clear();
		internal static void BeginFrame() { current = new List<Drawn>(); click = clicks.Count > 0 ? clicks.Dequeue() : (Vector2?)null; }
		internal static void EndFrame() { LastFrame = current; click = null; }
		internal static Vector2? PendingClick => clicks.Count > 0 ? clicks.Peek() : (Vector2?)null;

		static void Add(string kind, Rect r, string text, Texture tex) => current.Add(new Drawn { kind = kind, rect = r, text = text, texture = tex == null ? null : tex.name });

		public static void Label(Rect r, string text) => Add("label", r, text, null);
		public static void Label(Rect r, string text, GUIStyle s) => Add("label", r, text, null);
		public static void Label(Rect r, Texture t) => Add("label", r, null, t);
		public static void Label(Rect r, Texture t, GUIStyle s) => Add("label", r, null, t);
		public static void Label(Rect r, GUIContent c) => Add("label", r, c?.text, c?.image);
		public static void Label(Rect r, GUIContent c, GUIStyle s) => Add("label", r, c?.text, c?.image);
		public static void Box(Rect r, string text) => Add("label", r, text, null);
		public static void Box(Rect r, string text, GUIStyle s) => Add("label", r, text, null);
		public static void Box(Rect r, Texture t) => Add("label", r, null, t);
		public static void DrawTexture(Rect r, Texture t) => Add("texture", r, null, t);
		public static void DrawTexture(Rect r, Texture t, ScaleMode m) => Add("texture", r, null, t);
		public static void DrawTexture(Rect r, Texture t, ScaleMode m, bool alphaBlend) => Add("texture", r, null, t);
		public static void DrawTexture(Rect r, Texture t, ScaleMode m, bool alphaBlend, float aspect) => Add("texture", r, null, t);

		static bool Press(Rect r, string text, Texture tex)
		{
			Add("button", r, text, tex);
			// Returns true in the frame of a queued click inside it, and the first such button
			// drawn takes the click; Unity's GUI.Button returns true when the mouse is released
			// over it.
			if (!enabled || click == null || !r.Contains(click.Value)) return false;
			click = null;
			return true;
		}
		public static bool Button(Rect r, string text) => Press(r, text, null);
		public static bool Button(Rect r, string text, GUIStyle s) => Press(r, text, null);
		public static bool Button(Rect r, Texture t) => Press(r, null, t);
		public static bool Button(Rect r, Texture t, GUIStyle s) => Press(r, null, t);
		public static bool Button(Rect r, GUIContent c) => Press(r, c?.text, c?.image);
		public static bool Button(Rect r, GUIContent c, GUIStyle s) => Press(r, c?.text, c?.image);
		/// <summary>
		/// True only in a click's frame, like Button; Unity's RepeatButton stays true each frame
		/// the button is held.
		/// </summary>
		public static bool RepeatButton(Rect r, Texture t, GUIStyle s) => Press(r, null, t);
		public static bool RepeatButton(Rect r, string text, GUIStyle s) => Press(r, text, null);
	}

	public class GUISkin { public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle(); }

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Minus = 45, Period = 46, Slash = 47,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Equals = 61,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, Mouse0 = 323
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int fingerId { get; set; }
		public int tapCount { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly List<(KeyCode key, bool press)> queued = new List<(KeyCode, bool)>();
		static readonly HashSet<KeyCode> releaseNext = new HashSet<KeyCode>();
		static List<Touch> touchesNext = new List<Touch>();
		static Touch[] touchesNow = new Touch[0];
		static bool mouseDownNext, mouseDown, mouseHeld;
		public static Vector3 mousePosition { get; private set; }

		/// <summary>Queues a key: pressed in the next frame, and let go the frame after (press) or when released.</summary>
		public static void Press(KeyCode k) { queued.Add((k, true)); releaseNext.Add(k); }
		public static void Hold(KeyCode k) => queued.Add((k, true));
		public static void Release(KeyCode k) => queued.Add((k, false));
		/// <summary>A mouse click at a GUI point (origin top left), which the GUI also sees.</summary>
		public static void Click(float x, float y) { mousePosition = new Vector3(x, Screen.height - y, 0); mouseDownNext = true; GUI.QueueClick(x, y); }
		/// <summary>Touches for the next frame only, at screen points (origin bottom left).</summary>
		public static void SetTouches(params Touch[] touches) => touchesNext = touches.ToList();

		/// <summary>No key, click or touch pending or held: the input of a fresh start.</summary>
		public static void Clear()
		{
			held.Clear(); down.Clear(); up.Clear(); queued.Clear(); releaseNext.Clear(); touchesNext.Clear();
			mouseDownNext = false;
			GUI.ClearClicks();
		}

		internal static void BeginFrame()
		{
			foreach (var (k, press) in queued)
				if (press) { if (held.Add(k)) down.Add(k); }
				else if (held.Remove(k)) up.Add(k);
			queued.Clear();
			touchesNow = touchesNext.ToArray(); touchesNext = new List<Touch>();
			mouseDown = mouseDownNext; mouseHeld = mouseDownNext; mouseDownNext = false;
		}
		internal static void EndFrame()
		{
			down.Clear(); up.Clear();
			foreach (var k in releaseNext) queued.Add((k, false));
			releaseNext.Clear();
			mouseDown = false; mouseHeld = false;
		}

		static KeyCode Parse(string name)
		{
			name = name.Trim();
			if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
			if (name == "space") return KeyCode.Space;
			if (name == "escape") return KeyCode.Escape;
			// An unknown key name gives None and so false here; Unity throws an ArgumentException
			// for it.
			return Enum.TryParse<KeyCode>(name, true, out var k) ? k : KeyCode.None;
		}
		public static bool GetKey(KeyCode k) => held.Contains(k);
		public static bool GetKeyDown(KeyCode k) => down.Contains(k);
		public static bool GetKeyUp(KeyCode k) => up.Contains(k);
		public static bool GetKey(string k) => GetKey(Parse(k));
		public static bool GetKeyDown(string k) => GetKeyDown(Parse(k));
		public static bool GetKeyUp(string k) => GetKeyUp(Parse(k));
		public static bool GetMouseButtonDown(int b) => b == 0 && mouseDown;
		/// <summary>
		/// True only in the frame of a Click, as no hold is modelled.
		/// </summary>
		public static bool GetMouseButton(int b) => b == 0 && mouseHeld;
		/// <summary>
		/// Always false here; Unity reports the frame the button is let go.
		/// </summary>
		public static bool GetMouseButtonUp(int b) => false;
		public static int touchCount => touchesNow.Length;
		public static Touch GetTouch(int i) => touchesNow[i];
		public static Touch[] touches => touchesNow;
		public static float GetAxis(string axis) => 0;
		public static bool anyKeyDown => down.Count > 0 || mouseDown;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>
		/// playOnAwake is not acted on here: nothing plays until Play is called, while Unity starts
		/// the clip on awake.
		/// </summary>
		public bool loop, playOnAwake = true, mute;
		public float volume = 1, pitch = 1, maxDistance = 500, minDistance = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop or Pause, as the clip never ends here, and no sound is
		/// made.
		/// </summary>
		public void Play() => isPlaying = clip != null;
		public void Stop() => isPlaying = false;
		public void Pause() => isPlaying = false;
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float v) { }
		internal override void CopyTo(Component c)
		{
			base.CopyTo(c);
			var a = (AudioSource)c;
			a.clip = clip; a.loop = loop; a.playOnAwake = playOnAwake; a.mute = mute; a.volume = volume; a.pitch = pitch; a.maxDistance = maxDistance;
		}
	}

	public class AudioListener : Behaviour { public static float volume = 1; public static bool pause; }
}

namespace UnityEngine.Advertisements
{
	// Stand-in of the ad service (not the service): no ad is shown; the result comes a frame after Show.
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions { public Action<ShowResult> resultCallback { get; set; } public string gamerSid { get; set; } }

	public static class Advertisement
	{
		/// <summary>The result the next ad reports; a test may set another.</summary>
		public static ShowResult NextResult = ShowResult.Finished;
		public static string gameId { get; private set; }
		public static bool testMode { get; private set; }
		public static bool isInitialized { get; private set; }
		public static bool isShowing { get; private set; }
		public static bool isSupported => true;
		public static bool IsReady() => isInitialized;
		public static bool IsReady(string placement) => isInitialized;
		public static void Initialize(string id, bool test) { gameId = id; testMode = test; isInitialized = true; }
		public static void Show() => Show(null, null);
		public static void Show(string placement) => Show(placement, null);
		public static void Show(string placement, ShowOptions options)
		{
			isShowing = true;
			var go = new GameObject("Advertisement");
			var w = go.AddComponent<AdWait>();
			w.options = options;
		}

		internal class AdWait : MonoBehaviour
		{
			internal ShowOptions options;
			void Update()
			{
				isShowing = false;
				options?.resultCallback?.Invoke(NextResult);
				Destroy(gameObject);
			}
		}
	}
}
