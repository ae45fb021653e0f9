/*
 * Covers the three tools: unlocking each with an armour screen, and their throw, hit and cooldown
 * cycles. Each battle unlocks one tool when the hero reaches z 59.5 and keeps the earlier tools.
 * Throws are checked by the objects they spawn, by the canThrow flag and by the GUI icon's inset.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolTests {

	static Transform HeroT { get { return Play.Find("hero").transform; } }

	[Theory]
	[InlineData(1, "arm1", "ball")]
	[InlineData(2, "arm2", "arrows")]
	[InlineData(3, "arm3", "carpetSwiper")]
	public void UnlockShowsTheArmourAndContinueArmsTheTool (int battle, string picture, string tool) {
		Play p = Play.Quiet(battle);
		// Earlier tools are already on: ball from battle 2 and arrows from battle 3. For example,
		// battle 2 starts with ball enabled and arrows off.
		Assert.Equal(battle > 1, Play.Get<GUITexture>("ball").enabled);
		Assert.Equal(battle > 2, Play.Get<GUITexture>("arrows").enabled);
		Assert.False(Play.Get<GUITexture>(tool).enabled);
		HeroT.position = new Vector3(0, 0, 59.5f);
		p.Run("wait 0.1");
		// The unlock screen pauses the game until continu is clicked.
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("texture " + picture, p.Show());
		Assert.Contains("button continu", p.Show());
		Play.AllOnScreen();
		p.Run("click continu");
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("texture " + picture, p.Show());
		Assert.True(Play.Get<GUITexture>(tool).enabled);
		Assert.True(Play.Get<SphereCollider>(tool).enabled);
		p.NoErrors();
	}

	[Fact]
	public void FireBallsKillAndScoreAndTheIconComesBackAfterItsWait () {
		Play p = Play.Quiet(2);
		enemyA right = Play.Enemy(HeroT.position + new Vector3(0.7f, 0, 6));
		enemyA left = Play.Enemy(HeroT.position + new Vector3(-0.7f, 0, 6));
		p.Run("click ball");
		Assert.NotNull(Play.Find("ballR"));
		Assert.NotNull(Play.Find("ballL"));
		Assert.False(Play.Get<ballFly>("ball").canThrow);
		// The icon drops by 128 pixels while the tool cools down and slides back to 0 when it is
		// ready.
		Assert.Equal(-128, Play.Get<GUITexture>("ball").pixelInset.y);
		p.Run("wait 1");
		Assert.True(right.dying && left.dying);
		p.Run("wait 1");
		Assert.Equal(2, Play.Get<pointsS>("pointsInt").points);
		p.Run("wait 1.5", "click ball");
		// A click 3.5 s after the throw spawns nothing, because the cooldown is still running.
		Assert.Null(Play.Find("ballR"));
		p.Run("wait 1");
		// By 4.5 s the ball can be thrown again.
		Assert.True(Play.Get<ballFly>("ball").canThrow);
		Assert.True(p.Until(() => Play.Get<GUITexture>("ball").pixelInset.y == 0, 1));
		p.Run("click ball");
		Assert.NotNull(Play.Find("ballR"));
	}

	[Fact]
	public void ArrowsKillAndTheCapeHoldsAndRemoves () {
		Play p = Play.Quiet(3);
		enemyA shot = Play.Enemy(HeroT.position + new Vector3(1, 0, 6));
		p.Run("click arrows");
		// A single click fires three arrows, each tagged arrowH.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("arrowH").Length);
		Assert.False(Play.Get<arrowFly>("arrows").canThrow);
		Assert.True(p.Until(() => shot.dying, 1));
		Assert.True(p.Until(() => Play.Get<pointsS>("pointsInt").points == 1, 1));
		Assert.True(p.Until(() => Play.Get<arrowFly>("arrows").canThrow, 4.1f));

		// The icon is switched on by hand because battle 3 unlocks this tool only at z 59.5.
		Play.Get<GUITexture>("carpetSwiper").enabled = true;
		enemyA caught = Play.Enemy(HeroT.position + new Vector3(0, 0, 5));
		p.Run("click carpetSwiper");
		Assert.NotNull(Play.Find("cloth(Clone)"));
		Assert.True(p.Until(() => !caught.canMov, 1));
		Assert.True(caught.GetComponent<Rigidbody>().isKinematic);
		p.Run("wait 0.9");
		// The caught enemy still exists 0.9 s after the freeze and is gone by 1.1 s.
		Assert.True(caught != null);
		p.Run("wait 0.2");
		Assert.True(caught == null);
		Assert.True(p.Until(() => Play.Get<carpetFly>("carpetSwiper").canThrow, 5));
		p.NoErrors();
	}
}
