// Starts the host as a player would and gives the tests short ways to look at the scene.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play {
	public readonly Host host;
	public readonly string prefs = Path.GetTempFileName();
	public readonly List<string> log = new List<string>();

	// progress: the bahubaliVar stored before the start (0: a first run); more: other stored lines.
	public Play (int progress = 0, bool android = false, string more = "") {
		File.WriteAllText(prefs, (progress > 0 ? "bahubaliVar " + progress + "\n" : "") + more);
		Engine.Output = log.Add;
		host = new Host(prefs, android);
	}

	// Starts battle n from the title map, with all three battles unlocked unless progress says less.
	public static Play Battle (int n, bool android = false, int progress = 3) {
		Play p = new Play(progress, android);
		p.Run("click SkinPlay", "click war" + n, "wait 0.2");
		return p;
	}

	// A battle with the waves stopped, so that only the enemies a test places are there.
	public static Play Quiet (int battle) {
		Play p = Battle(battle);
		Get<distributerS>("controller").CancelInvoke("ene");
		ClearEnemies();
		p.Run("wait 0.02");
		return p;
	}

	public static enemyA Enemy (Vector3 at) {
		GameObject prefab = Get<distributerS>("controller").enemy;
		return ((GameObject)UnityEngine.Object.Instantiate(prefab, at, Quaternion.Euler(0, 180, 0))).GetComponent<enemyA>();
	}

	public void Run (params string[] lines) { foreach (string l in lines) host.Run(l); }

	// Runs frames until the condition holds, at most the given seconds; says whether it held.
	public bool Until (Func<bool> condition, float seconds) {
		for (float t = 0; t < seconds; t += 0.02f) { if (condition()) return true; host.Wait(0.02f); }
		return condition();
	}

	public static void ClearEnemies () { foreach (GameObject e in GameObject.FindGameObjectsWithTag("enemy")) UnityEngine.Object.Destroy(e); }
	public string Show () { return host.Show(); }
	public static void AllOnScreen () { Assert.All(Engine.drawn, d => Assert.True(d.rect.x + d.rect.width <= Screen.width && d.rect.y + d.rect.height <= Screen.height, d.name)); }
	public static GameObject Find (string name) { return GameObject.Find(name); }
	public static T Get<T> (string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static heroS Hero { get { return Get<heroS>("hero"); } }
	public static int Scene { get { return Get<interSceneS>("interScene").scene; } }

	public void NoErrors () { Assert.DoesNotContain(log, l => l.Contains("Exception") || l.Contains("no receiver") || l.Contains("couldn't")); }
}
