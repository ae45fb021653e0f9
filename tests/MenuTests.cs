/*
 * Checks the title screen, battle map, pause menu and sound toggle by clicking named GUI items and
 * reading the text that Show returns. A Play built from a progress value starts at the title. The
 * optional third argument holds stored preferences, and the stored value 42 must appear as the
 * high score. The second argument picks which place the More button opens.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void TitleScreenShowsItsButtonsAboutAndMore () {
		Play p = new Play(1, false, "catPlay 42\n");
		string s = p.Show();
		foreach (string item in new[] { "texture bgTitle", "button SkinPlay", "button SkinAbout", "button SkinMore", "texture logo", "button sndOn", "text frame", "text pointsHigh 42" })
			Assert.Contains(item, s);
		p.Run("click SkinAbout");
		Assert.Contains("texture aboutTexture", p.Show());
		Assert.DoesNotContain("button SkinPlay", p.Show());
		p.Run("click SkinBack", "click SkinMore");
		Assert.Contains("button SkinPlay", p.Show());
		// Back returns to the title, and More must record that a URL was opened.
		Assert.Contains("open URL http://games.example/flash", p.log);
		p.NoErrors();
	}

	[Fact]
	public void MoreOnAndroidOpensTheStore () {
		Play p = new Play(1, true);
		p.Run("click SkinMore");
		Assert.Contains("open URL https://store.example/more", p.log);
	}

	[Fact]
	public void FirstRunMapHasOnlyWar1AndStoresProgress () {
		Play p = new Play();
		p.Run("click SkinPlay");
		string s = p.Show();
		Assert.Contains("texture bgTitleMap", s);
		Assert.Contains("button war1", s);
		Assert.DoesNotContain("button war2", s);
		// The first run writes progress 1 to the prefs file, so a later start sees only war1.
		Assert.Contains("bahubaliVar 1", File.ReadAllText(p.prefs));
	}

	[Theory]
	[InlineData(2, 2)]
	[InlineData(3, 3)]
	[InlineData(3, 1)]
	public void MapShowsUnlockedBattlesAndEachLoadsItsScene (int progress, int war) {
		Play p = new Play(progress);
		p.Run("click SkinPlay");
		// Button warN is shown only when N is at most the progress. For example, progress 2 shows
		// war1 and war2 but not war3.
		for (int n = 1; n <= 3; n++) Assert.Equal(n <= progress, p.Show().Contains("button war" + n));
		Play.AllOnScreen();
		p.Run("click war" + war, "wait 0.5");
		// When progress is past the first battle, even war1 loads its scene after half a second.
		// Compare the first-progress test below.
		Assert.Equal(war, Play.Scene);
		Assert.Equal(1, Time.timeScale);
		p.NoErrors();
	}

	[Fact]
	public void ProgressSurvivesARestart () {
		Play p = new Play(2);
		// A second Host reads the same prefs file, which stands in for a restart.
		Host again = new Host(p.prefs, false);
		again.Run("click SkinPlay");
		Assert.Contains("button war2", again.Show());
	}

	[Fact]
	public void War1AtFirstProgressFliesTheTitleCameraThenLoadsScene1 () {
		Play p = new Play(1);
		Vector3 start = Play.Find("Main Camera").transform.position;
		p.Run("click SkinPlay", "click war1", "wait 1");
		// At first progress, war1 stays in scene 0 for the title camera flight and the music. It
		// switches to scene 1 only after about 8 seconds in all.
		Assert.Equal(0, Play.Scene);
		Assert.Equal(1, Time.timeScale);
		AudioSource music = Play.Get<AudioSource>("controller");
		Assert.True(music.isPlaying);
		Assert.Equal("ofChariotSnd", music.clip.name);
		Assert.True(Play.Find("Main Camera").transform.position.z > start.z + 10);
		p.Run("wait 7");
		Assert.Equal(1, Play.Scene);
		p.NoErrors();
	}

	[Fact]
	public void EscapePausesAndResumeGoesOn () {
		Play p = Play.Battle(1);
		p.Run("press Escape");
		string s = p.Show();
		foreach (string b in new[] { "button SkinResume", "button SkinAbout", "button SkinMore" }) Assert.Contains(b, s);
		Assert.Equal(0, Time.timeScale);
		// Pausing stops time and lowers the music to a quarter. Resume restores both to 1.
		Assert.Equal(0.25f, Play.Get<AudioSource>("controller").volume);
		p.Run("click SkinAbout");
		Assert.Contains("texture aboutTexture", p.Show());
		p.Run("click SkinBack");
		Assert.Contains("button SkinResume", p.Show());
		p.Run("click SkinResume");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Play.Get<AudioSource>("controller").volume);
		Assert.DoesNotContain("SkinResume", p.Show());
	}

	[Fact]
	public void SoundButtonTogglesTheListenerVolume () {
		Play p = new Play(1);
		p.Run("click sndOn");
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("button sndOff", p.Show());
		p.Run("click sndOff");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void FrameTextShowsTheFrameRate () {
		Play p = Play.Battle(1);
		string first = Play.Get<GUIText>("frame").text;
		p.Run("wait 1");
		Assert.NotEqual(first, Play.Get<GUIText>("frame").text);
		// After one simulated second, the frame text is expected to be deterministic.
		Assert.Equal("52", Play.Get<GUIText>("frame").text);
	}
}
