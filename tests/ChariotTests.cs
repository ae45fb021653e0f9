/*
 * Drives a quiet battle through its scripted steps to check two set pieces: riding the chariot,
 * and the catapults. Each test moves the hero by hand and then advances time with "wait" or
 * "Until" steps. Until returns false if its condition is still not met when its time limit runs
 * out, so every Until sits inside Assert.True.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ChariotTests {

	static Transform HeroT { get { return Play.Find("hero").transform; } }

	[Fact]
	public void RidingTheChariotHooksKillsAndDismountsAtVillianPlace () {
		Play p = Play.Quiet(2);
		heroS hero = Play.Hero;
		// Placing the hero at z 148.5 is what makes him board the chariot within one second.
		HeroT.position = new Vector3(0, 0, 148.5f);
		Assert.True(p.Until(() => hero.onCharoit, 1));
		GameObject car = Play.Find("chariot");
		Assert.True(car.GetComponent<chariot>().runChariot);
		p.Run("wait 0.1");
		Assert.Equal("onChariotSnd", Play.Get<AudioSource>("controller").clip.name);
		float z = car.transform.position.z;
		p.Run("wait 1");
		// The car moves forward by 1.9 to 2.1 units in one second, so its speed is about 2 units
		// per second.
		Assert.InRange(car.transform.position.z - z, 1.9f, 2.1f);
		Assert.Equal(Play.Find("chariotCharPos").transform.position, HeroT.position);

		Transform holdR = Play.Find("holdR").transform;
		// Spawned 0.3 units to the side of the right hook, so the enemy is caught at once.
		enemyA hooked = Play.Enemy(holdR.position + new Vector3(0.3f, 0, 0));
		p.Run("wait 0.1");
		Assert.True(hooked.closed1);
		Assert.True(hooked.chariotFull);
		Assert.Equal(90, holdR.localEulerAngles.x);
		p.Run("wait 0.5");
		Assert.Equal(holdR.position, hooked.transform.position);
		p.Run("press RightArrow");
		// While he rides, a right press turns the hero to 45 degrees rather than 90.
		Assert.Equal(45, HeroT.localEulerAngles.y);
		p.Run("wait 0.04");
		Assert.True(hooked.dying);
		// Compared with == because a destroyed Unity object equals null only through Unity's
		// overloaded operator.
		Assert.True(p.Until(() => hooked == null, 3));
		Assert.Equal(0, holdR.localEulerAngles.x);
		Assert.Equal(1, Play.Get<pointsS>("pointsInt").points);
		p.Run("wait 1");
		p.Run("press LeftArrow");
		Assert.Equal(-45, HeroT.localEulerAngles.y);

		enemyA cut = Play.Enemy(Play.Find("blades").transform.position + new Vector3(0, -0.5f, 0.5f));
		p.Run("wait 0.1");
		Assert.True(cut.dying);

		// Jumping the car to z 558 ends the ride.
		car.transform.position = new Vector3(0, 0, 558);
		Assert.True(p.Until(() => !hero.onCharoit, 2));
		p.Run("wait 0.04");
		// Assert.Null would fail here because the destroyed car is still a live C# reference.
		Assert.True(car == null);
		Assert.Equal("ofChariotSnd", Play.Get<AudioSource>("controller").clip.name);
		GameObject next = Play.Find("chariot(Clone)");
		// The next chariot is expected about 50 units ahead of the hero, between 49.9 and 50.1.
		Assert.InRange(next.transform.position.z - HeroT.position.z, 49.9f, 50.1f);
		p.NoErrors();
	}

	[Fact]
	public void CatapultWakesWithinItsRangeThrowsAndHurtsAndARunningHeroGetsPast () {
		Play p = Play.Quiet(1);
		GameObject[] catapults = Engine.Scene().Where(g => g.name == "catapult").ToArray();
		HeroT.position = new Vector3(0, 0, 100);
		// Only a hero within range wakes the catapult: it starts disabled.
		Assert.False(catapults[0].GetComponent<catapulS>().enabled);
		Assert.True(p.Until(() => Play.Find("catapulBall(Clone)") != null, 1.1f));
		Assert.True(catapults[0].GetComponent<catapulS>().enabled);
		Assert.Null(catapults[0].GetComponent<hiderCatapul>());
		Assert.True(p.Until(() => Play.Get<guiS>("GUI1").healthH < 240, 3));
		// One ball costs 20 health. The test expects exactly 220 after the first hit.
		Assert.Equal(220, Play.Get<guiS>("GUI1").healthH);
		float hitAt = HeroT.position.z;
		p.Run("wait 0.5");
		// A hit throws the hero back by more than 3 units within half a second.
		Assert.True(HeroT.position.z < hitAt - 3);
		// He gains ground between balls and, once out of its reach, no more come.
		Assert.True(p.Until(() => HeroT.position.z > 160, 60));
		p.Run("wait 14");
		Assert.Null(Play.Find("catapulBall(Clone)"));
		Assert.False(catapults[1].GetComponent<catapulS>().enabled);
	}
}
