// The host's commands: wait, press, hold, release, click, touch, swipe, show, objects, quit.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public class Host {

	/// <summary>
	/// Scenes.android and the screen size are set first because Scenes.Build reads them.
	/// Engine.Builder must be set before the first Engine.Frame, because that frame builds the
	/// pending level through it and then runs Awake, Main and Start on what was built.
	/// </summary>
	public Host (string prefsPath, bool android, int width = 480, int height = 800) {
		Scenes.android = android;
		Screen.width = width;
		Screen.height = height;
		Engine.Builder = Scenes.Build;
		Engine.Reset(prefsPath);
		Application.LoadLevel("scene0");
		Engine.Frame();
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same on every machine locale; text that is not a
	/// number throws.
	/// </summary>
	static float F (string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// The key name is matched ignoring case, so "space" and "Space" both give KeyCode.Space; an
	/// unknown name throws.
	/// </summary>
	static KeyCode Key (string s) { return (KeyCode)Enum.Parse(typeof(KeyCode), s, true); }

	public void Wait (float seconds) {
		// One frame per 0.02 s, rounded: "wait 1" runs 50 frames, and a zero or negative time runs
		// none. Game time advances by 0.02 times Time.timeScale per frame, so it may move less
		// than the seconds asked for.
		for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--) Engine.Frame();
	}

	void Touch (TouchPhase phase, float x, float y) {
		Engine.Touches(new Touch { phase = phase, position = new Vector2(x, y) });
		Engine.Frame();
	}

	/// <summary>Runs one command; returns what it prints, or null for quit.</summary>
	public string Run (string line) {
		// Repeated spaces collapse, so "click  a" still has two words; a command given too few
		// arguments throws IndexOutOfRangeException.
		string[] a = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return "";
		switch (a[0]) {
		case "quit": return null;
		case "wait": Wait(F(a[1])); break;
		// The key-up is recorded after the frame, so scripts see the release in whichever frame
		// runs next.
		case "press": Engine.KeyDown(Key(a[1])); Engine.Frame(); Engine.KeyUp(Key(a[1])); break;
		case "hold": Engine.KeyDown(Key(a[1])); break;
		case "release": Engine.KeyUp(Key(a[1])); break;
		case "click":
			// Coordinates are in OnGUI pixels from the top left; Engine.Frame flips y before it
			// hit-tests GUITextures.
			if (a.Length == 3) Engine.click = new Vector2(F(a[1]), F(a[2]));
			else {
				// Engine.drawn holds only the last OnGUI pass, so a button can be clicked by name
				// only after a frame has drawn it. If the same name was drawn twice, the last one
				// wins.
				Engine.Drawn b = Engine.drawn.FindLast(d => d.button && d.name == a[1]);
				GameObject g = GameObject.Find(a[1]);
				GUITexture t = g == null ? null : g.GetComponent<GUITexture>();
				// The GUITexture's inset is measured from the bottom, so y is flipped. For
				// example, with a height of 800 and an inset at y 100 with height 50, the click
				// lands at y 800 - 100 - 25 = 675.
				if (b != null) Engine.click = new Vector2(b.rect.x + b.rect.width / 2, b.rect.y + b.rect.height / 2);
				else if (t != null && t.enabled) Engine.click = new Vector2(t.pixelInset.x + t.pixelInset.width / 2, Screen.height - t.pixelInset.y - t.pixelInset.height / 2);
				else return "nothing to click named " + a[1] + "\n";
			}
			// The click's frame, then one more so that the screen shows what the click did.
			Engine.Frame();
			Engine.Frame();
			break;
		case "touch":
			Touch(TouchPhase.Began, F(a[1]), F(a[2]));
			Touch(TouchPhase.Ended, F(a[1]), F(a[2]));
			break;
		case "swipe":
			float x1 = F(a[1]), y1 = F(a[2]), x2 = F(a[3]), y2 = F(a[4]);
			Touch(TouchPhase.Began, x1, y1);
			// Moves to each third of the way. For "swipe 0 0 90 30" that gives (30,10), (60,20)
			// and (90,30), then Ended at the end point: five frames in all.
			for (int i = 1; i <= 3; i++) Touch(TouchPhase.Moved, x1 + (x2 - x1) * i / 3, y1 + (y2 - y1) * i / 3);
			Touch(TouchPhase.Ended, x2, y2);
			break;
		case "show": return Show();
		case "objects":
			StringBuilder o = new StringBuilder();
			foreach (GameObject g in Engine.Scene())
				if (a.Length < 2 || g.name.StartsWith(a[1])) o.Append(g.name + " " + g.transform.position + "\n");
			return o.ToString();
		default: return "unknown command " + a[0] + "\n";
		}
		// Commands with no output return an empty string, so that only quit returns null.
		return "";
	}

	/// <summary>What is on screen: drawn textures and buttons, enabled GUITexts and GUITextures.</summary>
	public string Show () {
		StringBuilder s = new StringBuilder();
		foreach (Engine.Drawn d in Engine.drawn) s.Append((d.button ? "button " : "texture ") + d.name + " " + d.rect + "\n");
		foreach (GameObject g in Engine.Scene()) {
			GUIText t = g.GetComponent<GUIText>();
			GUITexture x = g.GetComponent<GUITexture>();
			if (t != null && t.enabled) s.Append("text " + g.name + " " + t.text + "\n");
			if (x != null && x.enabled) s.Append("guitexture " + g.name + " " + x.pixelInset + "\n");
		}
		return s.ToString();
	}
}
