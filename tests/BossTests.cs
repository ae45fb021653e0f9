/*
 * Plays the boss stretch of battles 2 and 3 through Play. Arrive places the hero just short of the
 * boss spot, and each test then checks what the boss scene sets up, how the hero moves and fights
 * there, and what the monster does. Strike repeats a swing from a fixed spot in front of the
 * monster, refilling health on each try, until the monster's gapForPain flag shows that a swing
 * landed. Positions, animation names, bar scales and prefs contents are read back from the stub
 * engine after each Run or Until.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests {

	static Transform HeroT { get { return Play.Find("hero").transform; } }
	static guiS Gui { get { return Play.Get<guiS>("GUI1"); } }

	// Battle n with the hero put just before villianPlace, and the boss arrived.
	static Play Arrive (int battle) {
		Play p = Play.Battle(battle, false, battle);
		// Arrive(2) puts him at z 559.5, and any other battle at 379.5.
		HeroT.position = new Vector3(0, 0, (battle == 2 ? 560 : 380) - 0.5f);
		p.Run("wait 0.1");
		return p;
	}

	[Fact]
	public void BossArrivesAtVillianPlace () {
		Play p = Arrive(2);
		heroS hero = Play.Hero;
		Assert.True(hero.villian && hero.standing && !hero.walking);
		Assert.NotNull(Play.Find("monster1(Clone)"));
		Assert.Equal(2, Engine.Scene().Count(g => g.name == "health(Clone)" && g.transform.position.z == 595));
		Assert.NotNull(Play.Find("restricted"));
		Assert.True(Play.Get<ThirdPersonController>("hero").enabled);
		int spawned = Play.Get<distributerS>("controller").ee;
		// One enemy is put far to the side at x 20 and one at z 590 near the monster; the near one
		// goes within 0.1 s, while the far one lives through 2.8 s and is gone by 3.2 s, with no
		// new spawns.
		enemyA left = Play.Enemy(new Vector3(20, 0, 570));
		enemyA inside = Play.Enemy(new Vector3(0, 0, 590));
		p.Run("wait 0.1");
		Assert.True(inside == null);
		p.Run("wait 2.7");
		Assert.True(left != null);
		p.Run("wait 0.4");
		Assert.Empty(GameObject.FindGameObjectsWithTag("enemy"));
		Assert.Equal(spawned, Play.Get<distributerS>("controller").ee);
		Assert.Equal(0, Gui.joyBg.pixelInset.x);
		Assert.True(Gui.guiDown.pixelInset.y <= -175);
		p.Run("wait 1");
		Assert.Equal(Screen.width / 1.5f, Gui.hitTxr.pixelInset.x);
		Assert.Contains("guitexture joy ", p.Show());
		Assert.Contains("guitexture hitTxr ", p.Show());
		Transform cam = Play.Find("Main Camera").transform;
		// The camera rides 0.5 above the hero and stays behind him.
		Assert.Equal(0.5f, Play.Get<SmoothFollow>("Main Camera").height, 3);
		Assert.Equal(HeroT.position.y + 0.5f, cam.position.y, 3);
		Assert.True(cam.position.z < HeroT.position.z);
		// The boss's pickups are not one-time ones: they go once 1 unit behind, not 20.
		HeroT.position = new Vector3(10, 0, 597);
		p.Run("wait 3.1");
		Assert.DoesNotContain(Engine.Scene(), g => g.name == "health(Clone)");
		p.NoErrors();
	}

	[Fact]
	public void VillainModeWalksStopsTurnsKicksAndSwingsWhenBlocked () {
		Play p = Arrive(2);
		heroS hero = Play.Hero;
		Animation anim = Play.Get<Animation>("hero");
		float z = HeroT.position.z;
		p.Run("hold UpArrow", "wait 1");
		Assert.True(hero.walking);
		// He covers about 3 units in a second while the key is held, against about 2 in the plain
		// battle run.
		Assert.InRange(HeroT.position.z - z, 2.8f, 3.1f);
		p.Run("release UpArrow", "wait 0.1");
		Assert.False(hero.walking);
		z = HeroT.position.z;
		p.Run("wait 0.5");
		Assert.Equal(z, HeroT.position.z, 3);
		p.Run("hold RightArrow", "wait 0.5", "release RightArrow", "wait 0.1");
		// Half a second on the right arrow turns him to a yaw between 20 and 180, which then holds
		// after release.
		float y = HeroT.rotation.eulerAngles.y;
		Assert.InRange(y, 20, 180);
		p.Run("wait 0.5");
		Assert.Equal(y, HeroT.rotation.eulerAngles.y, 2);
		p.Run("press DownArrow");
		Assert.True(anim.IsPlaying("kick") || anim.IsPlaying("punch"));
		p.Run("wait 1");
		HeroT.rotation = Quaternion.identity;
		// With his rotation reset he faces +z, so the monster sits 2.2 units straight ahead;
		// pressing up then swings instead of walking.
		Play.Find("monster1(Clone)").transform.position = HeroT.position + new Vector3(0, 0, 2.2f);
		p.Run("wait 0.1", "press UpArrow");
		Assert.True(anim.IsPlaying("hitCross") || anim.IsPlaying("hitLeft"));
		Assert.False(hero.walking);
		Assert.True(Gui.guiDown.pixelInset.y < -5);
	}

	// Puts the hero before the monster and swings until a swing lands (its own attacks can knock
	// him away or keep him in pain, so his health is filled for each try).
	static bool Strike (Play p, monsterS monster) {
		// At most 10 tries, each facing +z from 2.2 units short of the monster, with 0.04 s before
		// and after the press.
		for (int i = 0; i < 10 && !monster.gapForPain; i++) {
			Gui.healthH = Play.Hero.health = 240;
			p.Until(() => Play.Hero.standing, 10);
			HeroT.rotation = Quaternion.identity;
			HeroT.position = monster.transform.position - new Vector3(0, 0, 2.2f);
			p.Run("wait 0.04", "press UpArrow", "wait 0.04");
		}
		return monster.gapForPain;
	}

	[Fact]
	public void MonsterAttacksTakesSwordHitsAndDiesOpeningTheDoor () {
		Play p = Arrive(2);
		monsterS monster = Play.Get<monsterS>("monster1(Clone)");
		HeroT.position = monster.transform.position - new Vector3(0, 0, 8);
		Assert.True(p.Until(() => monster.legging || monster.clapping || monster.tailing || monster.firing || monster.roaring || monster.walking, 20));
		Assert.True(monster.ready);
		Assert.True(p.Until(() => Gui.healthH < 240, 40));

		Transform bar = monster.healthIn.transform;
		Assert.True(Strike(p, monster));
		Assert.Equal(monster.c2, monster.meshh.GetComponent<Renderer>().material.color);
		p.Run("wait 0.6");
		Assert.Equal(0.9f, bar.localScale.x, 3);

		// One landed hit left the bar at 0.9, so with it set to 0.1 the second hit empties it to
		// 0.
		bar.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		Assert.True(p.Until(() => !monster.gapForPain, 3));
		Assert.True(Strike(p, monster));
		p.Run("wait 0.56");
		Assert.Equal(0, bar.localScale.x);
		Assert.True(monster.roaring);
		GameObject door = Play.Find("door");
		// 3.3 s after the kill the mesh is hidden and the door's body is no longer kinematic; the
		// snd object comes only in the next second.
		p.Run("wait 3.3");
		Assert.False(Play.Get<SkinnedMeshRenderer>("monsterMesh").enabled);
		Assert.False(door.GetComponent<Rigidbody>().isKinematic);
		Assert.Null(Play.Find("snd(Clone)"));
		p.Run("wait 1");
		Assert.NotNull(Play.Find("snd(Clone)"));
		Assert.True(monster == null);

		// He turns right, walks beside the spot where it fell, turns back and walks on to endLine.
		Assert.True(p.Until(() => Play.Hero.standing, 3));
		float health = Gui.healthH;
		bool hurt = false;
		p.Run("hold RightArrow", "wait 0.56", "release RightArrow", "wait 0.1", "hold UpArrow", "wait 0.84", "release UpArrow",
			"hold LeftArrow", "wait 0.56", "release LeftArrow", "wait 0.1", "hold UpArrow");
		// hurt records any drop in the bar between polls while he walks on to z 640.
		Assert.True(p.Until(() => { hurt |= Gui.healthH < health; health = Gui.healthH; return HeroT.position.z > 640; }, 25));
		Assert.False(hurt);
		p.Run("release UpArrow", "wait 5.2");
		// 5.2 s after he stops, all three war buttons are listed and progress 3 is saved.
		foreach (string war in new[] { "button war1", "button war2", "button war3" }) Assert.Contains(war, p.Show());
		Assert.Contains("bahubaliVar 3", File.ReadAllText(p.prefs));
	}

	[Fact]
	public void Battle3BallsHurtAndTheTriggersMoveTheMonsterAndBringTheVillainOnce () {
		Play p = Arrive(3);
		GameObject monster = Play.Find("monster1(Clone)");
		Assert.True(Play.Get<monsterS>("monster1(Clone)").balling);
		HeroT.position = new Vector3(0, 0, 835);
		Assert.True(p.Until(() => Gui.healthH < 240, 30));
		HeroT.position = new Vector3(0, 0, 839.7f);
		p.Run("wait 0.1");
		// Reaching z 839.7 moves the monster to z 902, and 869.7 moves it to 923, where balling
		// turns off.
		Assert.Equal(new Vector3(0, 7.35f, 902), monster.transform.position);
		HeroT.position = new Vector3(0, 0, 869.7f);
		p.Run("wait 0.1");
		Assert.Equal(new Vector3(0, 7.35f, 923), monster.transform.position);
		Assert.False(Play.Get<monsterS>("monster1(Clone)").balling);
		int balls = Engine.Scene().Count(g => g.name == "BallMonster(Clone)");
		// Stepping back to 869 and in again adds no balls and no second villian, so these triggers
		// act only once.
		HeroT.position = new Vector3(0, 0, 869);
		p.Run("wait 0.1");
		HeroT.position = new Vector3(0, 0, 869.7f);
		p.Run("wait 1");
		Assert.Equal(balls, Engine.Scene().Count(g => g.name == "BallMonster(Clone)"));
		Assert.Single(GameObject.FindGameObjectsWithTag("villian"));
		Assert.Equal(2, Engine.Scene().Count(g => g.name == "health(Clone)" && g.transform.position.z == 975));
	}

	[Fact]
	public void HillKeepsAheadAndBillboardFacesTheCamera () {
		Play p = Play.Battle(1);
		p.Run("wait 1");
		// The hill stays 50 units ahead of the hero, and the billboard's forward axis points at
		// the camera to within 0.01.
		Assert.Equal(HeroT.position.z + 50, Play.Find("hill").transform.position.z, 3);
		Transform board = Play.Find("billboard").transform;
		Vector3 toCam = (Play.Find("Main Camera").transform.position - board.position).normalized;
		Assert.True((board.forward - toCam).magnitude < 0.01f);
	}
}
