/*
 * Feeds touch input, as on the mobile build, into battles: screen-pixel swipes for lanes, turns
 * and attacks, a joystick drag, and a hit button.
 */
using UnityEngine;
using Xunit;

public class TouchTests {

	static Transform HeroT { get { return Play.Find("hero").transform; } }

	/// <summary>
	/// Resets the hero to standing before each swipe, so the gesture is read as an attack or turn
	/// and not as a lane change.
	/// </summary>
	static Play Standing (Play p) {
		Play.Hero.walking = false;
		Play.Hero.standing = true;
		p.Run("wait 0.02");
		return p;
	}

	[Fact]
	public void LaneSwipesStrafeSwingAndKick () {
		Play p = new Play(3, true);
		p.Run("click SkinPlay", "click war1", "wait 0.1");
		// Stops enemy spawning and clears the field, so no enemy interferes with the gestures.
		Play.Get<distributerS>("controller").CancelInvoke("ene");
		Play.ClearEnemies();
		p.Run("swipe 400 200 340 200");
		Assert.True(HeroT.position.x < -0.01f);
		Animation anim = Play.Get<Animation>("hero");

		// A 5-pixel swipe is too short to count and leaves him standing.
		Standing(p).Run("swipe 400 200 395 200");
		Assert.True(Play.Hero.standing);
		Standing(p).Run("swipe 400 200 340 200");
		Assert.Equal(-90, HeroT.localEulerAngles.y);
		Assert.True(anim.IsPlaying("hitCross"));
		Standing(p).Run("swipe 400 200 460 200");
		Assert.Equal(90, HeroT.localEulerAngles.y);
		Standing(p).Run("swipe 400 200 400 260");
		Assert.Equal(0, HeroT.localEulerAngles.y);
		Assert.True(Play.Hero.crossing);
		Standing(p).Run("swipe 400 200 400 140");
		// A downward swipe plays either kick or punch, so both are accepted.
		Assert.True(anim.IsPlaying("kick") || anim.IsPlaying("punch"));

		HeroT.position = new Vector3(0, 0, 148.5f);
		Assert.True(p.Until(() => Play.Hero.onCharoit, 1));
		p.Run("swipe 400 200 460 200");
		Assert.Equal(45, HeroT.localEulerAngles.y);
		p.NoErrors();
	}

	[Fact]
	public void JoystickSteersAndHitButtonHurtsTheMonster () {
		Play p = new Play(3, true);
		p.Run("click SkinPlay", "click war2", "wait 0.1");
		HeroT.position = new Vector3(0, 0, 559.5f);
		p.Run("wait 2.5");
		Vector3 from = HeroT.position;
		p.Run("swipe 150 150 240 240");
		Assert.True(HeroT.position.x > from.x + 0.1f);
		// The diagonal drag turns him to 45 degrees, checked to one decimal place.
		Assert.Equal(45, HeroT.rotation.eulerAngles.y, 1);
		Assert.False(Play.Hero.walking);
		Assert.Equal(0, Play.Get<ThirdPersonController>("hero").h);
		from = HeroT.position;
		p.Run("wait 0.5");
		// Once the drag ends he stays put and does not drift.
		Assert.Equal(from, HeroT.position);

		monsterS monster = Play.Get<monsterS>("monster1(Clone)");
		HeroT.rotation = Quaternion.identity;
		// He faces forward 2.2 units in front of the monster, so the sword reaches it.
		HeroT.position = monster.transform.position - new Vector3(0, 0, 2.2f);
		p.Run("touch 380 166", "wait 0.04");
		Assert.True(Play.Get<BoxCollider>("swordHero").enabled);
		Assert.True(monster.gapForPain);
	}
}
