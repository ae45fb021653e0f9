// Builds, in plain code, what each scene holds: every object the scripts find by name or tag, with
// the components and inspector values they read, and every prefab they instantiate. Art is blank:
// textures, clips and sound or particle prefabs are empty objects named after their field.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Build is installed as Engine.Builder and runs once for every level load, after the old scene is
/// cleared. Objects made through Obj join the scene, and Prefab takes the new object back out, so
/// it is neither found nor run until it is instantiated.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Copied into controllerS.android by Build, so it must be set before the level loads.
	/// </summary>
	public static bool android;

	/// <summary>
	/// The parent is set before the position, so x, y and z are local to the parent.
	/// </summary>
	static GameObject Obj (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// An empty object, taken out of the scene as soon as it is made, that stands in for a prefab a
	/// script instantiates by field.
	/// </summary>
	static GameObject Prefab (string name) { return Engine.Prefab(Obj(name)); }

	// Fills the art fields left empty (textures, clips, styles) and the named placeholder prefabs.
	static T Fill<T> (T script, params string[] blanks) {
		// Only public instance fields of T are visited, and any field that already holds a value
		// is kept. A name in blanks fills its field with a new placeholder prefab; a name that
		// matches no field does nothing. For example, Fill(doorS, "snd") gives doorS.snd a prefab
		// named "snd".
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			if (f.GetValue(script) != null) continue;
			if (f.FieldType == typeof(Texture)) f.SetValue(script, new Texture { name = f.Name });
			if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name });
			if (f.FieldType == typeof(GUIStyle)) f.SetValue(script, new GUIStyle { name = f.Name });
			if (Array.IndexOf(blanks, f.Name) >= 0) f.SetValue(script, Prefab(f.Name));
		}
		return script;
	}

	/// <summary>
	/// How size is read depends on the collider. A box uses the full size; a sphere takes its
	/// radius from size.x; a capsule takes its radius from size.x and its height from size.y. For
	/// example, V(0.5f, 1.5f, 0) on a capsule gives radius 0.5 and height 1.5.
	/// </summary>
	static T Box<T> (GameObject g, bool trigger, Vector3 center, Vector3 size) where T : Collider, new() {
		T c = g.AddComponent<T>();
		c.isTrigger = trigger;
		BoxCollider b = c as BoxCollider;
		SphereCollider s = c as SphereCollider;
		CapsuleCollider k = c as CapsuleCollider;
		if (b != null) { b.center = center; b.size = size; }
		if (s != null) { s.center = center; s.radius = size.x; }
		if (k != null) { k.center = center; k.radius = size.x; k.height = size.y; }
		return c;
	}

	static Vector3 V (float x, float y, float z) { return new Vector3(x, y, z); }

	static Rigidbody Body (GameObject g, Vector3 velocity, bool kinematic = false) {
		Rigidbody r = g.AddComponent<Rigidbody>();
		r.velocity = velocity;
		r.isKinematic = kinematic;
		return r;
	}

	// Clips as "name length [loop] [method@time ...]", separated by ';'.
	static Animation Clips (GameObject g, string spec) {
		Animation a = g.AddComponent<Animation>();
		foreach (string clip in spec.Split(';')) {
			string[] w = clip.Trim().Split(' ');
			List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();
			for (int i = 2; i < w.Length; i++)
				if (w[i].Contains("@")) events.Add(new KeyValuePair<float, string>(float.Parse(w[i].Split('@')[1], CultureInfo.InvariantCulture), w[i].Split('@')[0]));
			// The leading space left after each ';' is trimmed away. The word "loop" counts only
			// after the clip name, at index 1 or later.
			a.AddClip(w[0], float.Parse(w[1], CultureInfo.InvariantCulture), Array.IndexOf(w, "loop") > 0, events.ToArray());
		}
		return a;
	}

	/// <summary>
	/// When g is given, the icon is added to that object and name is not used.
	/// </summary>
	static GUITexture Gui (string name, bool enabled, GameObject g = null) {
		GUITexture t = (g ?? Obj(name)).AddComponent<GUITexture>();
		t.enabled = enabled;
		return t;
	}

	static GUIText Text (string name, string text) {
		GUIText t = Obj(name).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// The box stands on the ground: its centre is half its height up, so it spans y from 0 to
	/// height, with width along x and depth along z. For example, endLine in scene 1 covers x
	/// -5..5, z 399.9..400.1 and y 0..4.
	/// </summary>
	static GameObject Trigger (string name, float x, float z, float width, float depth, float height = 4) {
		GameObject g = Obj(name, x, 0, z);
		Box<BoxCollider>(g, true, V(0, height / 2, 0), V(width, height, depth));
		return g;
	}

	// The chariot: a mounting sphere, two holds that hook enemies, the seat and the blades.
	static GameObject Chariot (GameObject c) {
		c.tag = "chariot";
		Box<SphereCollider>(c, true, V(0, 0.75f, 0), V(1.2f, 0, 0));
		Clips(c, "walk 1 loop");
		c.AddComponent<chariot>();
		Box<CapsuleCollider>(Obj("holdR", 0.9f, 0.5f, 0.8f, c), true, Vector3.zero, V(0.5f, 1.5f, 0));
		Box<CapsuleCollider>(Obj("holdL", -0.9f, 0.5f, 0.8f, c), true, Vector3.zero, V(0.5f, 1.5f, 0));
		Obj("chariotCharPos", 0, 0.5f, 0, c);
		Box<BoxCollider>(Obj("blades", 0, 0.5f, 1.3f, c), true, Vector3.zero, V(2, 1, 0.4f));
		return c;
	}

	static GameObject Enemy () {
		GameObject e = Prefab("enemyA");
		e.layer = 8;
		e.tag = "enemy";
		Body(e, Vector3.zero).drag = 2;
		Box<CapsuleCollider>(e, false, V(0, 0.9f, 0), V(0.25f, 1.8f, 0));
		Box<BoxCollider>(e, false, V(0, 0.9f, 0), V(0.5f, 1.8f, 0.5f));
		// Each end event sits at its clip's full length, so it fires as that clip finishes
		// playing.
		Clips(e, "walk 1 loop; stand 1 loop; attack 0.8 attackEnd@0.8; attack2 0.8 attack2End@0.8; dead 0.08 deadEnd@0.08");
		GameObject sword = Obj("swordEnemy", 0, 1, 0.5f, e);
		// The enemy's sword collider starts disabled in the prefab.
		Box<BoxCollider>(sword, true, Vector3.zero, V(0.3f, 0.3f, 0.8f)).enabled = false;
		// This fills the textures and clips, plus placeholder prefabs for the two death sounds and
		// the blood.
		enemyA s = Fill(e.AddComponent<enemyA>(), "deadSnd1", "deadSnd2", "blood");
		s.runSpd = 1.5f;
		s.sword = sword;
		return e;
	}

	static GameObject Monster (GameObject leggParticles, GameObject ball) {
		GameObject m = Prefab("monster1");
		m.tag = "monster";
		m.layer = 9;
		Box<BoxCollider>(m, false, V(0, 2, 0), V(3, 4, 3));
		Clips(m, "stand 1 loop; walk 1 loop; legging 1 leggingBetween@0.5 leggingEnd@1; roar 1 roaringF@0.2 roarEnd@1;" +
			" firing 1 firingF@0.2 firingEndBetween@0.8 firingEnd@1; clapping 1 clappingF@0.2 clappingBetween@0.5 clappingBetweenSnd@0.5 clappingEnd@1;" +
			" tailing 1 tailingBetween@0.3 tailingF@0.7 tailingEnd@1");
		// The legging cloud and the ball come from Build, so the monster shares the same prefab
		// objects that Build made.
		monsterS s = Fill(m.AddComponent<monsterS>(), "clapPartA", "walkSnd", "leggingSnd", "clappingSnd", "firingSnd", "roaringSnd", "monEnterSnd", "blood");
		Obj("LL", 0, 0.5f, 1.5f, m);
		Obj("leggingLight", 0, 1, 1.5f, m).AddComponent<Light>().enabled = false;
		Obj("monsHandL", -1.5f, 2, 1, m);
		Obj("monsHandR", 1.5f, 2, 1, m);
		Obj("monsterFireMouthLight", 0, 3, 1.5f, m).AddComponent<Light>();
		GameObject mesh = Obj("monsterMesh", 0, 0, 0, m);
		mesh.AddComponent<SkinnedMeshRenderer>();
		Obj("clapPoint", 0, 2, 2, m);
		Box<SphereCollider>(Obj("tailColli", 0, 1, 1, m), true, Vector3.zero, V(1.5f, 0, 0)).enabled = false;
		GameObject bar = Obj("monsterHealth", 0, 5, 0, m);
		bar.transform.localScale = V(1, 0.1f, 0.1f);
		GameObject part = Obj("partSystem", 0, 3, 1.5f, m);
		part.AddComponent<ParticleSystem>();
		s.meshh = mesh;
		s.healthIn = bar;
		s.partSys = part;
		s.leggingPart = leggParticles;
		s.balls = ball;
		GameObject clap = Prefab("partClappingC");
		Body(clap, Vector3.zero);
		Box<SphereCollider>(clap, true, Vector3.zero, V(0.5f, 0, 0));
		s.clapPartB = clap;
		s.c1 = new Color(1, 1, 1);
		s.c2 = Color.red;
		s.c3 = new Color(0.3f, 0.3f, 0.3f);
		// Off in the prefab; monsterS.Start turns it on in scene 3.
		s.balling = false;
		return m;
	}

	public static void Build (string level) {
		// Takes the digits after "scene" as the number, so "scene2" gives 2; a name in any other
		// form throws.
		int scene = int.Parse(level.Substring(5));
		// The lane length: 400 in scene 1, 640 in scene 2, and 990 for any other number, including
		// 0 and 3.
		float end = scene == 1 ? 400 : scene == 2 ? 640 : 990;

		// Prefabs.
		GameObject health = Prefab("health");
		health.tag = "health";
		Box<SphereCollider>(health, true, V(0, 0.5f, 0), V(1, 0, 0));
		health.AddComponent<healthGeneratorS>();
		// The legging cloud reaches a hero 2 units before the monster, and leaves room beside the
		// spot where it died to walk on between the side bars.
		GameObject leggParticles = Prefab("leggParticles");
		// A box 3 by 2 by 3, raised 1 unit so it rests on the ground.
		Box<BoxCollider>(leggParticles, true, V(0, 1, 0), V(3, 2, 3));
		// No gravity rolls it down the hill, so the ball's body carries a velocity down the lane.
		GameObject ballMonster = Prefab("BallMonster");
		Body(ballMonster, V(0, -0.6f, -8));
		Box<SphereCollider>(ballMonster, true, Vector3.zero, V(0.3f, 0, 0));
		GameObject villian = Prefab("villian");
		villian.tag = "villian";
		villian.layer = 14;
		Box<BoxCollider>(villian, false, V(0, 1, 0), V(1, 2, 1));
		GameObject catapulBall = Prefab("catapulBall");
		Body(catapulBall, Vector3.zero);
		Box<SphereCollider>(catapulBall, true, Vector3.zero, V(0.5f, 0, 0));
		GameObject fireBalls = Prefab("fireBalls");
		Body(fireBalls, Vector3.zero);
		Box<SphereCollider>(Obj("ballR", 0.7f, 1, 0, fireBalls), true, Vector3.zero, V(0.4f, 0, 0));
		Box<SphereCollider>(Obj("ballL", -0.7f, 1, 0, fireBalls), true, Vector3.zero, V(0.4f, 0, 0));
		GameObject arrow = Prefab("arrow");
		arrow.tag = "arrowH";
		Body(arrow, Vector3.zero);
		Box<BoxCollider>(arrow, true, Vector3.zero, V(0.2f, 0.2f, 1));
		GameObject cloth = Prefab("cloth");
		Body(cloth, Vector3.zero);
		Box<BoxCollider>(cloth, true, Vector3.zero, V(3, 2, 0.5f));

		// What every scene holds.
		Obj("interScene").AddComponent<interSceneS>().scene = scene;
		Obj("container");
		foreach (string ad in new[] { "admob", "BtnPlayVideoZone1", "BtnLaunchV4VC" }) Obj(ad).AddComponent<adStandIn>();

		GameObject controller = Obj("controller");
		AudioSource music = controller.AddComponent<AudioSource>();
		// No blanks are given, so this fills only the controller's textures, clips and styles.
		controllerS c = Fill(controller.AddComponent<controllerS>());
		// The title background is on only in scene 0.
		c.titleBG = scene == 0;
		c.android = android;
		// A battle's music plays from load, as the Unity scene's AudioSource does.
		if (scene > 0) {
			// ofChariotSnd is the blank clip that Fill just created.
			music.clip = c.ofChariotSnd;
			music.Play();
		}
		distributerS d = controller.AddComponent<distributerS>();
		d.enemy = Enemy();
		d.chariot = Chariot(Prefab("chariot"));
		d.monster = Monster(leggParticles, ballMonster);
		d.villian = villian;
		d.rock = Prefab("rock");
		d.health = health;

		// In scene 0 the hero is also built, with its tools and GUI, before the title branch
		// returns.
		GameObject hero = Obj("hero");
		Rigidbody body = Body(hero, Vector3.zero);
		// Y rotation is frozen, and a drag of 4 slows the body once nothing pushes it.
		body.constraints = RigidbodyConstraints.FreezeRotationY;
		body.drag = 4;
		Box<CapsuleCollider>(hero, false, V(0, 0.9f, 0), V(0.3f, 1.8f, 0));
		// Both controllers start disabled.
		hero.AddComponent<CharacterController>().enabled = false;
		hero.AddComponent<ThirdPersonController>().enabled = false;
		Clips(hero, "run 1 loop; stand 1 loop; walk 1 loop; hitCross 0.6 crossingFun@0.6; hitLeft 0.6 leftingFun@0.6; kick 0.5 kickingFun@0.5;" +
			" punch 0.5 punhingFun@0.5; pain 0.3 painEnd@0.3; fall 0.8 fallEnd@0.8; win 1");
		GameObject sword = Obj("swordHero", 0, 1, 0.6f, hero);
		Box<BoxCollider>(sword, true, Vector3.zero, V(1, 1, 1.2f));
		sword.AddComponent<ParticleSystem>();
		Obj("rayPos", 0, 1, 0.3f, hero);
		heroS h = Fill(hero.AddComponent<heroS>(), "newArmor", "blood", "rechargeSnd", "attackSnd1", "attackSnd2", "bloodSnd1", "bloodSnd2",
			"swordSnd1", "swordSnd2", "pain1snd", "pain2snd", "kickSnd", "punchSnd", "deadSnd", "monsterEnterSnd", "hero2chariot", "out4mChariot", "stand2hit");
		// The health prefab is also used as the hero's recharger prefab.
		h.rechargers = health;

		// The three tools, each with its icon and the collider that heroS and guiS switch.
		GameObject ball = Obj("ball", 0, -100, 0), arrows = Obj("arrows", 0, -100, 0), carpetSwiper = Obj("carpetSwiper", 0, -100, 0);
		ball.AddComponent<ballFly>().fireBalls = fireBalls;
		arrows.AddComponent<arrowFly>().arrow = arrow;
		carpetSwiper.AddComponent<carpetFly>().cloth = cloth;
		h.arm1 = ball;
		h.arm2 = arrows;
		h.arm3 = carpetSwiper;

		GameObject gui = Obj("GUI1");
		guiS g = Fill(gui.AddComponent<guiS>(), "reArrangeSnd");
		g.hHealthIn = Gui("hHealthIn", true);
		g.hHealthOut = Gui("hHealthOut", true);
		g.guiDown = Gui("guiDown", true);
		g.lit = Gui("lit", false);
		g.carpetX = Gui("carpetX", true);
		g.arrowX = Gui("arrowX", true);
		g.ball = Gui("ball", true, ball);
		g.arrow = Gui("arrow", true, arrows);
		g.carpet = Gui("carpet", true, carpetSwiper);
		// heroS and guiS hold the very same GUITexture for the joystick, and likewise for hitTxr
		// below.
		g.joy = h.joy = Gui("joy", false);
		g.joyBg = Gui("joyBg", false);
		g.hitTxr = h.hitTxr = Gui("hitTxr", false);
		// Non-trigger spheres of radius 0.5 on each tool object.
		foreach (GameObject tool in new[] { ball, arrows, carpetSwiper }) Box<SphereCollider>(tool, false, Vector3.zero, V(0.5f, 0, 0));

		g.pointsTxt = Text("pointsTxt", "Points");
		g.code = Text("winCode", "winCode");
		g.pointsInt = Text("pointsInt", "0");
		g.pointsInt.gameObject.AddComponent<pointsS>().pText = g.pointsTxt;
		Text("frame", "").gameObject.AddComponent<frame>();

		// The title scene adds a high-score text and a camera whose waypoints sit 4 units up at z
		// 30, 70 and 110. It returns early, so there is no lane, chariot or catapult in it.
		if (scene == 0) {
			Text("pointsHigh", "").gameObject.AddComponent<pointsHigh>();
			GameObject cam = Obj("Main Camera", 0, 4, -8);
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			Body(cam, Vector3.zero);
			titleCam t = cam.AddComponent<titleCam>();
			t.waypoints = new Transform[3];
			for (int i = 0; i < 3; i++) t.waypoints[i] = Obj("waypoint" + (i + 1), 0, 4, 30 + 40 * i).transform;
			return;
		}

		// The battles: camera, lane, pickups, chariot, catapults and scenery.
		GameObject mainCam = Obj("Main Camera", 0, 2.5f, -4, hero);
		mainCam.tag = "MainCamera";
		mainCam.AddComponent<Camera>();
		SmoothFollow follow = mainCam.AddComponent<SmoothFollow>();
		follow.target = hero.transform;
		follow.enabled = false;
		Trigger("endLine", 0, end, 10, 0.2f);
		// Each side bar is centred at end/2 with a depth of end, so it spans z from 0 to end at x
		// ±4.5, 2 units high. In scene 1 that is z 0..400.
		Trigger("sideBars", 4.5f, end / 2, 0.2f, end, 2);
		Trigger("sideBars", -4.5f, end / 2, 0.2f, end, 2);
		Trigger("unlocked", 0, 60, 8, 1, 2);
		// A scene chariot at z 150, separate from the distributer's chariot prefab.
		Chariot(Obj("chariot", 0, 0, 150));
		foreach (Vector3 p in new[] { V(9, 0, 120), V(-9, 0, 260) }) {
			GameObject cat = Obj("catapult", p.x, p.y, p.z);
			cat.AddComponent<hiderCatapul>();
			catapulS s = cat.AddComponent<catapulS>();
			s.catapulBall = catapulBall;
			// Both catapults start with catapulS disabled.
			s.enabled = false;
		}
		Obj("hill", 20, 0, 50).AddComponent<hillS>();
		Obj("billboard", -6, 3, 30).AddComponent<lookAt>();

		if (scene >= 2) {
			// Scene 2: villianPlace at z 560, restricted covering z 560..640, and the door at 620.
			// Scene 3: villianPlace at 380, restricted covering z 380..1000, and the door at 985.
			Trigger("villianPlace", 0, scene == 2 ? 560 : 380, 10, 0.2f);
			Trigger("restricted", 0, scene == 2 ? 600 : 690, 30, scene == 2 ? 80 : 620);
			GameObject door = Obj("door", 0, 0, scene == 2 ? 620 : 985);
			// The door body is kinematic.
			Body(door, Vector3.zero, true);
			Box<BoxCollider>(door, false, V(0, 2, 0), V(6, 4, 0.5f));
			Fill(door.AddComponent<doorS>(), "snd");
		}
		if (scene == 3) {
			// Only scene 3 gets the two monster triggers, at z 840 and 870.
			Trigger("monsterChangeposTrig1", 0, 840, 10, 0.2f);
			Trigger("monsterChangeposTrig2", 0, 870, 10, 0.2f);
		}
	}
}
