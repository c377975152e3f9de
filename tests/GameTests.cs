/*
 * Drives Program through its text commands and checks the captured standard output, the engine's
 * statics and the saved prefs file. The constructor gives each test a fresh empty temp prefs file,
 * clears GameMenu.isQuit and calls Program.Start, which rebuilds scene 0, so tests share no scene.
 * Parallel runs are off because Engine, Console.Out, PlayerPrefs and the scripts' statics are
 * process-wide. Level loads a scene as a button does and runs its first frame.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays from example's scene 0 with an empty prefs file; taps are on the 1920x1080 screen.</summary>
public class GameTests
{
	/// <summary>
	/// GetTempFileName creates the file empty, so PlayerPrefs.Load finds it and starts with no
	/// keys; Saved later reads what PlayerPrefs.Save wrote here.
	/// </summary>
	readonly string prefs = Path.GetTempFileName();

	public GameTests()
	{
		GameMenu.isQuit = false;
		Program.Start(prefs);
	}

	static string Output(Action action)
	{
		StringWriter output = new StringWriter();
		// Debug.Log, sounds, LoadLevel, OpenURL and Quit all print through Console, so they land
		// in the returned string too.
		Console.SetOut(output);
		action();
		return output.ToString();
	}

	static string Run(params string[] commands)
	{
		return Output(() => Array.ForEach(commands, Program.Run));
	}

	static int Count(string text, string part)
	{
		// Split yields one more piece than there are matches: "a x b x" split on "x" gives three
		// pieces, so 2.
		return text.Split(part).Length - 1;
	}

	bool Saved(string key, string value)
	{
		// Matches the exact key, tab, value line that PlayerPrefs.Save writes, so only saved
		// values count, not ones merely set.
		return Array.IndexOf(File.ReadAllLines(prefs), key + "\t" + value) >= 0;
	}

	/// <summary>Loads the scene, as a button would, and runs its first frame.</summary>
	static void Level(int index)
	{
		Application.LoadLevel(index);
		// LoadLevel only records the index; the first frame ends by loading the scene, and the
		// second runs the new scripts' Start, then Update and OnGUI.
		Run("wait 0.02", "wait 0.02");
	}

	[Fact]
	public void MenuDrawsShowsOneAdAndSavesMusicAndSoundOn()
	{
		// wait 1 runs round(1 / 0.02) = 50 frames; only the last frame's drawing is printed, but
		// sounds and ad prints from all 50 are captured.
		string output = Run("wait 1");
		Assert.Equal(1, Count(output, "interstitial shown"));
		Assert.Contains("texture MainBackgroung 0,0 1920x1080", output);
		Assert.Contains("button settings 1498,616 192x162", output);
		Assert.True(Saved("MusicOn", "True") && Saved("SoundOn", "True"));
	}

	[Fact]
	public void MenuKeepsMusicOffWhenSavedOff()
	{
		File.WriteAllText(prefs, "MusicOn\tFalse\n");
		// Restarting after writing the file makes PlayerPrefs.Load read MusicOn as False; the
		// constructor's start saw an empty file.
		Program.Start(prefs);
		Run("wait 0.1");
		Assert.True(Saved("MusicOn", "False") && Saved("SoundOn", "True"));
		Assert.False(GameObject.Find("GameMenu").audio.enabled);
	}

	[Fact]
	public void SettingsFlipMusicAndSoundAndClose()
	{
		AudioSource music = GameObject.Find("GameMenu").audio;
		// The tap at 1550,650 lies inside the settings button spanning 1498..1690 by 616..778; the
		// following wait frame draws the state the tap produced.
		Assert.Contains("button onOff musicOnText", Run("tap 1550 650", "wait 0.02"));
		Run("tap 800 500", "wait 0.02");
		Assert.True(Saved("MusicOn", "False") && !music.enabled);
		Run("tap 800 500", "wait 0.02");
		Assert.True(Saved("MusicOn", "True") && music.enabled);
		Run("tap 1100 500", "tap 100 100");
		Assert.True(Saved("SoundOn", "False"));
		string menu = Run("tap 1550 500");
		Assert.DoesNotContain("onOff", menu);
		Assert.Contains("LoadLevel 1", menu);
		Assert.DoesNotContain("sound", menu);
	}

	[Fact]
	public void PlayClicksAndLoadsLevelSelect()
	{
		Assert.Contains("sound buttonClick", Run("tap 1550 500"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MoreGamesOpensTheStorePage()
	{
		Assert.Contains("OpenURL https://play.google.com/store/search?q=examplestudio&hl=en", Run("tap 1550 880"));
	}

	[Fact]
	public void BackKeyTogglesExitDialogWhoseButtonsCloseOrQuit()
	{
		Assert.Contains("texture exitBackground", Run("key Escape"));
		Assert.DoesNotContain("texture exitBackground", Run("key Escape"));
		Run("key Escape", "tap 1100 500");
		Assert.DoesNotContain("texture exitBackground", Run("wait 0.02"));
		Assert.False(Engine.quit);
		Assert.Contains("Quit", Run("key Escape", "tap 800 500"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelSelectOpensOnlyClearedLevels()
	{
		Level(1);
		Assert.DoesNotContain("LoadLevel", Run("tap 500 500", "tap 900 100"));
		Run("tap 100 100");
		Assert.Equal(0, Application.loadedLevel);
		Level(1);
		Run("tap 100 1000");
		Assert.Equal(2, Application.loadedLevel);
		// SetString changes only the in-memory prefs, with no file write; Level then rebuilds
		// scene 1 under them.
		PlayerPrefs.SetString("level1cleared", "true");
		Level(1);
		Run("tap 500 500");
		Assert.Equal(3, Application.loadedLevel);
		PlayerPrefs.SetString("level2cleared", "true");
		Level(1);
		Run("tap 900 100");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Theory]
	[InlineData(2, 5, "level1cleared", 3)]
	[InlineData(3, 3, "level2cleared", 4)]
	[InlineData(4, 3, "level2cleared", 4)]
	public void ClearedLevelStopsPlayerShowsOneAdSavesAndOffersMenuRetryNext(int scene, int enemies, string progress, int next)
	{
		// Each pass replays the level, clears it and makes one tap, then expects that loaded
		// scene: 0, the same scene again, or the next.
		foreach ((string tap, int loads) in new[] { ("tap 1500 650", 0), ("tap 450 650", scene), ("tap 1000 700", next) })
		{
			Level(scene);
			// All enemies but the last are destroyed first, so the level must not clear while one
			// remains.
			for (int i = 1; i < enemies; i++)
				Run("destroy e" + i);
			Assert.DoesNotContain("levelClear", Run("wait 0.1"));
			Run("destroy e" + enemies);
			string output = Run("wait 1");
			Assert.Contains("texture levelClear", output);
			Assert.Equal(1, Count(output, "interstitial shown"));
			GameObject player = GameObject.Find("Player");
			Assert.False(player.GetComponent<FPSController>().enabled || player.GetComponent<FPSInputController>().enabled || player.GetComponent<GunHanddle>().enabled);
			Assert.True(Saved(progress, "true"));
			Run(tap);
			Assert.Equal(loads, Application.loadedLevel);
		}
	}

	[Fact]
	public void RunningSoldierStaysBeyondReachChasesInsideAndAttacks()
	{
		Level(2);
		Run("destroy e2");
		Transform far = GameObject.Find("e1").transform, near = GameObject.Find("e5").transform;
		string running = Run("wait 2.5");
		Assert.Equal(80, far.position.z);
		Assert.InRange(near.position.z, -20, -15);
		Assert.True(GameObject.Find("e5Model").transform.animation.IsPlaying("moveAnim"));
		Assert.Contains("sound zombieFootStep", running);
		// At z = 45 e1 is inside the distance of 60 from the Player at the origin, so it now
		// chases.
		far.position = new Vector3(0, 0, 45);
		string attacking = Run("wait 4");
		// e5's knockdown from 5 s to 7 s does not stop e1's chase.
		Assert.InRange(far.position.z, 0, 27);
		Assert.True(near.gameObject.GetComponent<runningEnemyAI>().muzzleFlash.activeSelf);
		Assert.True(GameObject.Find("e5Model").transform.animation.IsPlaying("attackAnim"));
		// Each attack sound plays twice; at most one attack sound in 2 s.
		string more = Run("wait 4");
		Assert.InRange(Count(more, "sound zombieAttack1"), 2, 6);
		Assert.Contains("sound playerHit1", attacking + more);
		Assert.DoesNotContain("couldn't be called", running + attacking + more);
	}

	[Fact]
	public void MarineTroopChasesThenHurtsThePlayerUnlessPaused()
	{
		Level(2);
		Run("destroy e1", "destroy e5");
		Transform marine = GameObject.Find("e2").transform;
		Run("wait 2");
		Assert.InRange(marine.position.x, 9, 12);
		Assert.Equal(100, GamePlay.playerHealth);
		Run("wait 3");
		Assert.True(GamePlay.playerHealth < 100);
		GamePlay.isPause = true;
		float health = GamePlay.playerHealth;
		Run("wait 1");
		Assert.Equal(health, GamePlay.playerHealth);
		// Two seconds of attacks cost one health, whatever the frame rate; each sound's object goes
		// once its clip has played.
		Assert.InRange(health, 98, 99.5f);
		Run("destroy e2", "wait 1.1");
		Assert.False(GameObject.Find("One shot audio"));
	}

	[Fact]
	public void PatrolSwitchesForGoodOnceThePlayerFires()
	{
		Level(2);
		GameObject soldier = GameObject.Find("e4");
		Assert.True(soldier.GetComponent<PatrolBehavior>().enabled && !soldier.GetComponent<PatrolBehavior1>().enabled);
		Run("fire", "wait 0.1");
		Assert.True(!soldier.GetComponent<PatrolBehavior>().enabled && soldier.GetComponent<PatrolBehavior1>().enabled);
	}

	[Fact]
	public void SittingSoldierSitsAfterItsFirstFrame()
	{
		Level(2);
		Assert.True(GameObject.Find("e3").transform.animation.IsPlaying("sit"));
		// A second sitting soldier in the scene sits as well.
		AnimationClip sit = GameObject.Find("e3").GetComponent<standToSit>().sit;
		GameObject second = GameObject.Find("e5");
		// The clip must be added first, since Animation.Play returns false for an unknown name;
		// the added script is unstarted, so the next frame runs its Start before Update.
		second.GetComponent<Animation>().AddClip(sit, sit.name);
		second.AddComponent<standToSit>().sit = sit;
		Run("wait 0.02");
		Assert.True(second.transform.animation.IsPlaying("sit"));
	}

	[Fact]
	public void AdShowsItsLoadedInterstitialOnce()
	{
		Level(1);
		admob_CallAdd ad = GameObject.Find("admob").GetComponent<admob_CallAdd>();
		// StandInInterstitialClient clears loaded when it shows, so the second call finds IsLoaded
		// false and prints nothing.
		Assert.Equal(1, Count(Output(() => { ad.ShowInterstitial(); ad.ShowInterstitial(); }), "interstitial shown"));
	}
}
