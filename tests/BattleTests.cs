/*
 * Checks battle play by feeding Play commands such as "wait", "press", "hold" and "click", polling
 * conditions with Until up to a limit, and then reading the scene, the hero's flags, the GUI bars,
 * the log and the prefs file. Most tests begin with Play.Battle. Enemies, pickups, sounds and
 * saves appear on timers, so each check follows a Run or Until that has let enough time pass. A
 * destroyed object is checked with == null, which the stub Object answers true for.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests {

	/// <summary>
	/// Searched anew on each read, skipping destroyed and inactive objects, so it follows spawns
	/// and deaths between steps.
	/// </summary>
	static GameObject[] Enemies { get { return GameObject.FindGameObjectsWithTag("enemy"); } }
	static Transform HeroT { get { return Play.Find("hero").transform; } }
	static guiS Gui { get { return Play.Get<guiS>("GUI1"); } }

	[Fact]
	public void WavesOf15AppearAheadWalkAtTheHeroAndAttack () {
		Play p = Play.Battle(1);
		GameObject[] wave = Enemies;
		Assert.Equal(15, wave.Length);
		foreach (GameObject e in wave) {
			Vector3 d = e.transform.position - HeroT.position;
			// Each enemy stands 14 to 30 units ahead, within 4 to the side, at y 0, and more than
			// 0.5 from every other one.
			Assert.InRange(d.z, 14, 30);
			Assert.InRange(d.x, -4, 4);
			Assert.Equal(0, e.transform.position.y);
			Assert.All(wave.Where(o => o != e), o => Assert.True(Vector3.Distance(o.transform.position, e.transform.position) > 0.5f));
		}
		p.Run("wait 4.5");
		// After 4.5 s the controller's ee reads 30, twice the 15 of one wave.
		Assert.Equal(30, Play.Get<distributerS>("controller").ee);
		Assert.True(p.Until(() => Enemies.Any(e => e.GetComponent<enemyA>().attacking1 || e.GetComponent<enemyA>().attacking2), 20));
		enemyA attacker = Enemies.Select(e => e.GetComponent<enemyA>()).First(e => e.attacking1 || e.attacking2);
		Assert.True(attacker.dist < 2);
		Assert.True(attacker.sword.GetComponent<BoxCollider>().enabled);
		// The first enemy found is moved 1 unit behind the hero; 0.04 s later it must be
		// destroyed, which the stub's == null answers.
		GameObject behind = Enemies[0];
		behind.transform.position = HeroT.position - new Vector3(0, 0, 1);
		p.Run("wait 0.04");
		Assert.True(behind == null);
		p.NoErrors();
	}

	[Theory]
	[InlineData(1, 100, 400)]
	[InlineData(3, 300, 1200)]
	public void MirroredRocksLineTheRoad (int battle, int pairs, float length) {
		Play.Battle(battle);
		GameObject[] rocks = Engine.Scene().Where(g => g.name == "rock(Clone)").ToArray();
		Assert.Equal(2 * pairs, rocks.Length);
		Assert.All(rocks, r => Assert.InRange(r.transform.position.z, 0, length));
		// Counts the rocks at x 15 that have a twin at x -15 on the same z; for battle 1 that is
		// 100 of the 200, all within z 0 to 400.
		Assert.Equal(pairs, rocks.Count(r => r.transform.position.x == 15 && rocks.Any(l => l.transform.position == new Vector3(-15, 0, r.transform.position.z))));
	}

	[Fact]
	public void HeroStopsAtAnEnemySwingsKillsScoresAndRunsOn () {
		Play p = Play.Battle(1);
		heroS hero = Play.Hero;
		Assert.True(p.Until(() => hero.standing && !hero.walking, 30));
		p.Run("press RightArrow");
		// Exactly 90, because the stub Transform hands back the Euler angles as they were set.
		Assert.Equal(90, HeroT.localEulerAngles.y);
		Assert.Single(Engine.Scene(), g => g.name.StartsWith("attackSnd"));
		Assert.True(p.Until(() => hero.standing && !hero.walking, 10));
		p.Run("press UpArrow");
		Assert.True(Play.Get<BoxCollider>("swordHero").enabled);
		Assert.True(p.Until(() => Play.Get<pointsS>("pointsInt").points >= 1, 5));
		p.Run("wait 0.02");
		Assert.NotEqual("0", Play.Get<GUIText>("pointsInt").text);
		p.Run("wait 1");
		Assert.False(Play.Get<BoxCollider>("swordHero").enabled);
		Play.ClearEnemies();
		p.Run("wait 1.1");
		Assert.True(hero.walking);
		// With the enemies cleared he walks again within 1.1 s, and covers about 2 units in the
		// next second.
		float z = HeroT.position.z;
		p.Run("wait 1");
		Assert.InRange(HeroT.position.z - z, 1.9f, 2.1f);
		p.NoErrors();
	}

	[Fact]
	public void HoldingLeftStrafesAndTheSideBarPutsHimBack () {
		Play p = new Play(2);
		p.Run("click SkinPlay", "click war1", "hold LeftArrow", "wait 1");
		Assert.InRange(HeroT.position.x, -1.05f, -0.95f);
		float z = HeroT.position.z;
		Assert.True(p.Until(() => HeroT.position.x == 0, 5));
		Assert.True(HeroT.position.z < z + 6);
	}

	[Fact]
	public void SwordHitsHurtAndAtZeroTheHeroFallsAndTheRetryMapShows () {
		Play p = Play.Battle(1);
		AudioSource music = Play.Get<AudioSource>("controller");
		Assert.True(music.isPlaying && music.clip.name == "ofChariotSnd");
		// No armour unlock, whose screen would stop time on the way.
		Object.Destroy(Play.Find("unlocked"));
		Assert.True(p.Until(() => Gui.hHealthIn.pixelInset.width < 240, 30));
		// 20 a hit; two swords can land in one step.
		Assert.Contains(Gui.hHealthIn.pixelInset.width, new float[] { 220, 200 });
		Assert.Equal(Play.Hero.health, Gui.healthH);
		Assert.True(Play.Find("hero").GetComponent<Animation>().IsPlaying("pain"));
		Gui.healthH = 100;
		Assert.True(p.Until(() => Play.Hero.falling, 60));
		Assert.True(p.Until(() => !music.isPlaying, 1.1f));
		// Two reward-video requests are logged by the time the music stops.
		Assert.Equal(2, p.log.Count(l => l == "ad: no reward video available"));
		Assert.True(p.Until(() => Time.timeScale == 0, 5));
		p.Run("wait 0.2");
		Assert.Contains("ad: interstitial asked for", p.log);
		Assert.True(music.isPlaying && music.clip.name == "menuSnd");
		Assert.Empty(Enemies);
		string s = p.Show();
		Assert.Contains("texture bgTitleMap", s);
		Assert.Contains("button war3", s);
		p.NoErrors();
	}

	[Fact]
	public void HealthPickupsAppearAheadHealAndArePassed () {
		Play p = Play.Battle(2);
		// No waves and no armour unlock, so that the hero runs on through the waits.
		Play.Get<distributerS>("controller").CancelInvoke("ene");
		Play.ClearEnemies();
		Object.Destroy(Play.Find("unlocked"));
		Assert.True(p.Until(() => Play.Find("health(Clone)") != null, 3.2f));
		GameObject pickup = Play.Find("health(Clone)");
		Assert.InRange(pickup.transform.position.z - HeroT.position.z, 8.9f, 9.1f);
		// With bar and hero both at 180, one pickup adds 35, giving 215.
		Gui.healthH = Play.Hero.health = 180;
		pickup.transform.position = HeroT.position;
		p.Run("wait 0.04");
		Assert.Equal(215, Gui.healthH);
		Assert.True(pickup == null);
		// The next one, with no hit between, adds 35 to the bar again, up to full.
		Assert.True(p.Until(() => Play.Find("health(Clone)") != null, 31));
		Play.Find("health(Clone)").transform.position = HeroT.position;
		p.Run("wait 0.04");
		// 215 plus 35 is 250, held at the full 240.
		Assert.Equal(240, Gui.healthH);
		Assert.True(p.Until(() => Play.Find("health(Clone)") != null, 31));
		Play.Find("health(Clone)").transform.position = HeroT.position - new Vector3(0, 0, 25);
		p.Run("wait 3.1");
		Assert.Null(Play.Find("health(Clone)"));
	}

	// Battle 1 unlocks battle 2, and keeps battle 3 open once it was.
	[Theory]
	[InlineData(2, 2)]
	[InlineData(3, 3)]
	public void EndLineUnlocksTheNextBattleAndCarriesThePoints (int progress, int unlocked) {
		Play p = new Play(progress);
		p.Run("click SkinPlay", "click war1", "wait 0.2");
		Play.ClearEnemies();
		HeroT.position = new Vector3(0, 0, 399.5f);
		p.Run("wait 0.1");
		int spawned = Play.Get<distributerS>("controller").ee;
		p.Run("wait 7.8");
		// The text "bahubaliVar 2" followed by a line break is replaced first, so only another
		// value starting with 2, such as 20 or 23, fails this, not a line holding exactly 2.
		Assert.DoesNotContain("bahubaliVar 2", File.ReadAllText(p.prefs).Replace("bahubaliVar 2\n", "x"));
		p.Run("wait 0.3");
		Assert.Equal("endOfLineSnd", Play.Get<AudioSource>("controller").clip.name);
		// The save and the end sound both land between 7.9 and 8.2 s after the hero is put at z
		// 399.5.
		Assert.Contains("bahubaliVar " + unlocked, File.ReadAllText(p.prefs));
		Play.ClearEnemies();
		Play.Get<pointsS>("pointsInt").points = 5;
		p.Run("wait 4.8");
		// The war2 button is still absent 13 s after he was placed and the unlocked one is shown
		// by 13.3 s; ee has not changed since 0.1 s.
		Assert.DoesNotContain("button war2", p.Show());
		p.Run("wait 0.3");
		Assert.Equal(spawned, Play.Get<distributerS>("controller").ee);
		Assert.Contains("button war" + unlocked, p.Show());
		p.Run("click war" + unlocked, "wait 0.3");
		Assert.Equal(unlocked, Play.Scene);
		Assert.Contains("pointsStored 5", File.ReadAllText(p.prefs));
		Assert.Equal("5", Play.Get<GUIText>("pointsInt").text);
	}

	[Fact]
	public void WinCodeShowsAt1500Points () {
		Play p = Play.Battle(1);
		Play.Get<pointsS>("pointsInt").points = 1499;
		// 1500 is the threshold: 1499 shows no winCode text, while 1500 does, each after 0.04 s.
		p.Run("wait 0.04");
		Assert.DoesNotContain("text winCode", p.Show());
		Play.Get<pointsS>("pointsInt").points = 1500;
		p.Run("wait 0.04");
		Assert.Contains("text winCode", p.Show());
	}

	[Fact]
	public void BannerIsAskedFor8SecondsIn () {
		Play p = Play.Battle(1);
		// The banner request comes between 7.7 and 7.9 s in.
		p.Run("wait 7.7");
		Assert.DoesNotContain("ad: banner asked for", p.log);
		p.Run("wait 0.2");
		Assert.Contains("ad: banner asked for", p.log);
	}
}
