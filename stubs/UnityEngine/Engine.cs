// Engine stand-in: the frame loop that the Unity player runs, and the few calls the host makes
// (Reset, Frame, Prefab, key, touch and click input, what was drawn). A frame is 0.02 s of real time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public static class Engine {
	internal class Invoked { public MonoBehaviour owner; public string method; public float due, repeat; }
	public class Drawn { public Rect rect; public string name; public bool button; }

	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<Invoked> invokes = new List<Invoked>();
	internal static List<Coroutine> coroutines = new List<Coroutine>();
	static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
	static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
	static string pendingLevel;
	internal static int frameCount;

	/// <summary>Builds the scene of the given name; set by the host.</summary>
	public static Action<string> Builder;
	/// <summary>Where log lines (URLs, ad calls, errors) go.</summary>
	public static Action<string> Output = Console.WriteLine;
	/// <summary>The buttons and textures drawn by the last OnGUI pass.</summary>
	public static List<Drawn> drawn = new List<Drawn>();
	/// <summary>A click for the next frame, in OnGUI's pixels from the top left.</summary>
	public static Vector2? click;

	public static void Reset (string prefsPath) {
		objects.Clear(); invokes.Clear(); coroutines.Clear(); doomed.Clear(); drawn.Clear();
		Physics.touching.Clear(); Input.Clear();
		pendingLevel = null; click = null; frameCount = 0;
		Time.time = 0; Time.timeScale = 1; AudioListener.volume = 1;
		PlayerPrefs.path = prefsPath; PlayerPrefs.values = null;
	}

	public static void Log (string line) { Output(line); }

	internal static void Error (Exception e) {
		if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
		Output(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
	}

	/// <summary>Takes an object the host built out of the scene: a prefab is neither found nor run.</summary>
	public static GameObject Prefab (GameObject go) {
		foreach (Transform t in go.GetComponentsInChildren()) { objects.Remove(t.gameObject); t.gameObject.prefab = true; }
		return go;
	}

	/// <summary>The active scene objects, in the order they were made.</summary>
	public static List<GameObject> Scene () { return objects.FindAll(g => g.activeInHierarchy); }

	internal static void LoadLevel (string name) { pendingLevel = name; }

	public static void KeyDown (KeyCode k) { Input.held.Add(k); Input.down.Add(k); }
	public static void KeyUp (KeyCode k) { Input.held.Remove(k); Input.up.Add(k); }
	public static void Touches (params Touch[] t) { Input.touches = t; }

	static MethodInfo Method (Type type, string name) {
		string key = type.FullName + "." + name;
		MethodInfo m;
		if (!methods.TryGetValue(key, out m)) {
			for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name) { m = mi; break; }
			methods[key] = m;
		}
		return m;
	}

	// Calls a script's method by name; one that returns IEnumerator starts as a coroutine.
	internal static bool Call (MonoBehaviour b, string name, object arg = null) {
		MethodInfo m = Method(b.GetType(), name);
		if (m == null) return false;
		try {
			object r = m.Invoke(b, m.GetParameters().Length == 1 ? new object[] { arg } : null);
			if (r is IEnumerator) b.StartCoroutine((IEnumerator)r);
		} catch (Exception e) { Error(e); }
		return true;
	}

	internal static void Send (GameObject go, string name, object arg, bool needReceiver) {
		bool found = false;
		foreach (Component c in go.components.ToArray())
			if (c is MonoBehaviour && !c.destroyed) found |= Call((MonoBehaviour)c, name, arg);
		if (!found && needReceiver) Output("SendMessage " + name + " has no receiver on " + go.name + "!");
	}

	internal static void Step (Coroutine c) {
		coroutines.Remove(c);
		try { if (!c.routine.MoveNext()) return; } catch (Exception e) { Error(e); return; }
		object y = c.routine.Current;
		c.mode = y is WaitForEndOfFrame ? 2 : y is WaitForSeconds ? 1 : 0;
		if (c.mode == 1) c.due = Time.time + ((WaitForSeconds)y).seconds;
		c.frame = frameCount;
		coroutines.Add(c);
	}

	static void Resume (int mode) {
		foreach (Coroutine c in coroutines.ToArray()) {
			if (Object.Dead(c.owner) || Object.Dead(c.owner.gameObject)) { coroutines.Remove(c); continue; }
			if (c.mode == mode && (mode == 1 ? c.due <= Time.time : mode == 2 || c.frame < frameCount)) Step(c);
		}
	}

	static List<MonoBehaviour> Behaviours () {
		List<MonoBehaviour> list = new List<MonoBehaviour>();
		foreach (GameObject g in objects.ToArray())
			if (g.activeInHierarchy) foreach (Component c in g.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
		return list;
	}

	internal static List<T> Live<T> () where T : Behaviour {
		List<T> list = new List<T>();
		foreach (GameObject g in objects)
			if (g.activeInHierarchy) foreach (Component c in g.components) if (c is T && ((T)c).enabled && !c.destroyed) list.Add((T)c);
		return list;
	}

	static void Each (string name) {
		foreach (MonoBehaviour b in Behaviours())
			if (!Object.Dead(b) && !Object.Dead(b.gameObject) && b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, name);
	}

	static void Load (IEnumerable<GameObject> loaded) {
		List<MonoBehaviour> list = new List<MonoBehaviour>();
		foreach (GameObject g in loaded) foreach (Component c in g.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
		foreach (MonoBehaviour b in list) Call(b, "Awake");
		foreach (MonoBehaviour b in list) Call(b, "Main");
	}

	public static void Frame () {
		if (pendingLevel != null) {
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			objects.Clear(); invokes.Clear(); coroutines.Clear(); doomed.Clear(); Physics.touching.Clear();
			Builder(level);
			Load(objects.ToArray());
		}
		frameCount++;
		// Each frame adds a fixed 0.02 s times timeScale, whereas Unity's Time.deltaTime is the
		// measured length of the last frame.
		Time.deltaTime = 0.02f * Time.timeScale;
		Time.time += Time.deltaTime;
		foreach (MonoBehaviour b in Behaviours())
			if (!b.started && b.enabled && !Object.Dead(b) && !Object.Dead(b.gameObject)) { b.started = true; Call(b, "Start"); }
		// FixedUpdate and the physics step run exactly once per frame here, with the scaled delta.
		// Unity runs FixedUpdate on its own 0.02 s fixed step, so at a timeScale of 0.5 it runs
		// about every other frame.
		if (Time.timeScale > 0) { Each("FixedUpdate"); Physics.Step(Time.deltaTime); }
		if (click.HasValue) {
			Vector2 p = new Vector2(click.Value.x, Screen.height - click.Value.y);
			foreach (GUITexture t in Live<GUITexture>()) if (t.HitTest(p)) Send(t.gameObject, "OnMouseDown", null, false);
		}
		Each("Update");
		foreach (Invoked i in invokes.ToArray()) {
			if (!invokes.Contains(i)) continue;
			if (Object.Dead(i.owner) || Object.Dead(i.owner.gameObject)) { invokes.Remove(i); continue; }
			if (i.due > Time.time) continue;
			if (i.repeat > 0) i.due += i.repeat; else invokes.Remove(i);
			Call(i.owner, i.method);
		}
		Resume(0); Resume(1);
		foreach (Animation a in Live<Animation>()) a.Advance(Time.deltaTime);
		Each("LateUpdate");
		drawn.Clear();
		// OnGUI runs once per frame here. Unity calls it at least twice a frame, for layout and
		// for repaint, and again for each input event.
		Each("OnGUI");
		Resume(2);
		foreach (KeyValuePair<Object, float> d in doomed.ToArray())
			if (d.Value <= Time.time) { doomed.Remove(d); Kill(d.Key); }
		Input.Clear(false);
		click = null;
	}

	internal static void Destroy (Object obj, float t) {
		if ((object)obj != null) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
	}

	static void Kill (Object obj) {
		if (obj.destroyed) return;
		obj.destroyed = true;
		GameObject g = obj as GameObject;
		if ((object)g == null) { ((Component)obj).gameObject.components.Remove((Component)obj); return; }
		if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		foreach (Transform t in g.GetComponentsInChildren()) {
			t.gameObject.destroyed = true;
			foreach (Component c in t.gameObject.components) c.destroyed = true;
			objects.Remove(t.gameObject);
		}
	}

	// Copies the whole hierarchy with all components and their fields; references that lead inside
	// the copied hierarchy are pointed at the copies.
	internal static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		// Every instance field is copied, private and non-serialized ones included, whereas
		// Unity's Instantiate carries over only serialized fields.
		GameObject root = original as GameObject ?? ((Component)original).gameObject;
		Dictionary<Object, Object> map = new Dictionary<Object, Object>();
		List<GameObject> copies = new List<GameObject>();
		foreach (Transform t in root.GetComponentsInChildren()) {
			GameObject g = t.gameObject, c = (GameObject)g.Copy();
			c.prefab = false;
			c.components = new List<Component>();
			map[g] = c;
			foreach (Component k in g.components) if (!k.destroyed) { Component kc = (Component)k.Copy(); map[k] = kc; c.components.Add(kc); }
			copies.Add(c);
		}
		foreach (Object o in map.Values) {
			for (Type type = o.GetType(); type != typeof(Object); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(o);
					Object mapped;
					if (v is Object && map.TryGetValue((Object)v, out mapped)) f.SetValue(o, mapped);
					else if (v is Object[]) {
						Object[] a = (Object[])((Object[])v).Clone();
						for (int i = 0; i < a.Length; i++) if ((object)a[i] != null && map.TryGetValue(a[i], out mapped)) a[i] = mapped;
						f.SetValue(o, a);
					}
				}
			if (o is Component) ((Component)o).Cloned();
		}
		foreach (GameObject c in copies) c.transform.SetParentRaw(c == copies[0] ? null : c.transform.parent);
		GameObject top = copies[0];
		top.name = root.name + "(Clone)";
		top.transform.position = position;
		top.transform.rotation = rotation;
		objects.AddRange(copies);
		Load(copies);
		return map[original];
	}
}

public class Coroutine {
	internal MonoBehaviour owner;
	internal IEnumerator routine;
	internal int mode, frame;
	internal float due;
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds (float seconds) { this.seconds = seconds; }
}

public class WaitForEndOfFrame { }
}
