// Engine stand-in: time, screen, input, animation, audio, GUI, prefs and the rest of what the
// game's scripts call. Nothing is rendered or heard: GUI calls and sounds are only recorded.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

public static class Time {
	public static float timeScale = 1;
	public static float deltaTime { get; internal set; }
	public static float time { get; internal set; }
}

public static class Screen {
	/// <summary>
	/// Fixed writable fields here, 800 by 480; Unity's are read-only and give the real screen size.
	/// </summary>
	public static int width = 800, height = 480;
}

public enum KeyCode { Escape, UpArrow, DownArrow, RightArrow, LeftArrow }

public enum TouchPhase { Began, Moved, Ended }

public struct Touch {
	public Vector2 position;
	public TouchPhase phase;
}

public static class Input {
	internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
	public static Touch[] touches = new Touch[0];
	public static int touchCount { get { return touches.Length; } }
	public static Touch GetTouch (int index) { return touches[index]; }
	public static bool GetKey (KeyCode key) { return held.Contains(key); }
	public static bool GetKeyDown (KeyCode key) { return down.Contains(key); }
	public static bool GetKeyUp (KeyCode key) { return up.Contains(key); }

	// Clears the frame's edges and touches; all of it on a reset.
	internal static void Clear (bool all = true) {
		if (all) held.Clear();
		down.Clear(); up.Clear();
		touches = new Touch[0];
	}
}

public class AnimationState {
	public string name;
	public float speed = 1;
	internal float length, time;
	internal bool loop;
	internal KeyValuePair<float, string>[] events;
	internal AnimationState Copy () { return (AnimationState)MemberwiseClone(); }
}

public class Animation : Behaviour {
	Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
	AnimationState playing;
	int plays;

	public AnimationState this[string name] { get { return states[name]; } }

	/// <summary>Host call: a clip with its length and events (time, method).</summary>
	public void AddClip (string name, float length, bool loop, params KeyValuePair<float, string>[] events) {
		states[name] = new AnimationState { name = name, length = length, loop = loop, events = events };
	}

	public bool Play (string name) {
		AnimationState s;
		if (!states.TryGetValue(name, out s)) { Engine.Log("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
		playing = s; s.time = 0; plays++;
		return true;
	}

	public void Stop () { playing = null; }

	public bool IsPlaying (string name) { return playing != null && playing.name == name; }

	internal override void Cloned () {
		states = states.ToDictionary(kv => kv.Key, kv => kv.Value.Copy());
		if (playing != null) playing = states[playing.name];
	}

	// Runs the playing clip on and sends the events it crosses.
	internal void Advance (float dt) {
		AnimationState s = playing;
		if (s == null) return;
		int p = plays;
		float from = s.time;
		s.time += dt * s.speed;
		bool wrapped = s.loop && s.time >= s.length && s.length > 0;
		foreach (KeyValuePair<float, string> e in s.events)
			if (e.Key > from && e.Key <= s.time || wrapped && e.Key <= s.time - s.length) {
				Engine.Send(gameObject, e.Value, null, true);
				if (p != plays || playing != s || destroyed) return;
			}
		if (s.time >= s.length) { if (wrapped) s.time -= s.length; else playing = null; }
	}
}

public class AudioClip : Object { }

public class AudioSource : Behaviour {
	public AudioClip clip;
	public float volume = 1;
	public bool isPlaying;
	/// <summary>
	/// Only sets the flag, which stays true until Stop; in Unity isPlaying turns false by itself
	/// when the clip ends.
	/// </summary>
	public void Play () { isPlaying = true; }
	public void Stop () { isPlaying = false; }
	/// <summary>
	/// Plays nothing here, while Unity makes a temporary object that plays the clip at that point.
	/// </summary>
	public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { }
}

public static class AudioListener {
	public static float volume = 1;
}

public class Texture : Object { }

public class GUIStyle {
	public string name;
}

public static class GUI {
	public static void DrawTexture (Rect position, Texture image) {
		Engine.drawn.Add(new Engine.Drawn { rect = position, name = (object)image == null ? "" : image.name });
	}

	// A pending click inside the rect presses the button and is used up.
	public static bool Button (Rect position, string text, GUIStyle style) {
		// The text argument is ignored and the entry is named after the style, while Unity draws
		// the text on the button.
		Engine.drawn.Add(new Engine.Drawn { rect = position, name = style.name, button = true });
		if (!Engine.click.HasValue || !position.Contains(Engine.click.Value)) return false;
		Engine.click = null;
		return true;
	}
}

public class GUIText : Behaviour {
	public string text = "";
	public int fontSize;
	public Vector2 pixelOffset;
}

public class GUITexture : Behaviour {
	public Rect pixelInset;
	// Screen pixels from the bottom left.
	public bool HitTest (Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
}

public static class PlayerPrefs {
	internal static string path;
	internal static Dictionary<string, int> values;

	static Dictionary<string, int> Values () {
		if (values == null) {
			values = new Dictionary<string, int>();
			if (path != null && File.Exists(path))
				foreach (string line in File.ReadAllLines(path)) {
					string[] kv = line.Split(' ');
					if (kv.Length == 2) values[kv[0]] = int.Parse(kv[1]);
				}
		}
		return values;
	}

	public static int GetInt (string key) { int v; return Values().TryGetValue(key, out v) ? v : 0; }

	public static void SetInt (string key, int value) {
		Values()[key] = value;
		if (path != null) File.WriteAllLines(path, values.Select(kv => kv.Key + " " + kv.Value));
	}
}

public static class Application {
	public static void LoadLevel (string name) { Engine.LoadLevel(name); }
	/// <summary>
	/// Only logged here; Unity opens the URL.
	/// </summary>
	public static void OpenURL (string url) { Engine.Log("open URL " + url); }
}

public static class Debug {
	public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
}

public struct Ray {
	public Vector3 origin, direction;
	public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
}

public class Camera : Behaviour {
	public static Camera main { get { return Engine.Live<Camera>().Find(c => c.tag == "MainCamera"); } }
	/// <summary>
	/// The screen point is ignored: the ray starts at the camera and runs along its forward axis,
	/// while Unity casts it through that point.
	/// </summary>
	public Ray ScreenPointToRay (Vector3 position) { return new Ray(transform.position, transform.forward); }
}

public class Light : Behaviour { }

public class Material {
	public Color color = new Color(1, 1, 1);
}

public class Renderer : Behaviour {
	public Material material = new Material();
	internal override void Cloned () { material = new Material { color = material.color }; }
}

public class SkinnedMeshRenderer : Renderer { }

public class ParticleSystem : Component {
	public float emissionRate;
}
}
