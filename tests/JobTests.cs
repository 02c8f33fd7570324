/*
 * Drives the game through Program.Play and checks the console text it produces: sounds, ad lines
 * and Program.Show's status and object list. Each test gets a fresh instance, whose constructor
 * resets score and lives, rebuilds the scene and runs one frame so every component has started.
 * Helpers place prefab clones, find components and count walking characters.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
	readonly StringWriter log = new ();

	public JobTests ()
	{
		// Everything written to the console lands in log, which Play returns ahead of the current
		// status.
		System.Console.SetOut (log);
		(GameScore.score, Lives.lifeCount) = (0, 3);
		Program.Build ();
		Play ("wait 0.02");
	}

	string Play (params string[] lines)
	{
		foreach (var line in lines)
			Program.Play (line);
		return log + Program.Show ();
	}

	static T Get<T> () => Engine.scene.Select (o => o.GetComponent<T> ()).First (c => c != null);

	static void Put (GameObject prefab, float x = 0) => Object.Instantiate (prefab, new (x, 0, 0), Quaternion.identity);

	static int Characters () => Engine.scene.Count (o => o.GetComponent<MoveCharacter> () != null);

	[Fact]
	public void ShootingAZombieInFrontOfTheCrosshairScores ()
	{
		Put (Get<Spawner> ().enemies[0], 3);
		Put (Get<Spawner> ().enemies[0]);
		// Screen x 940 maps to world x 3 and 640 to 0, at 100 pixels a unit from the centre pixel.
		var seen = Play ("touch 940 360 Began", "touch 640 360 Began");
		Assert.Contains ("Sound: point\nscore 1,", seen);
		Assert.Contains ("Zombie(Clone) [zombie] 3.00 0.00 0.00\n  DeathSplash(Clone)", seen);
	}

	// Two frames on: the flash held at 0.50 for one, then fading.
	[Theory]
	[InlineData (1, "Draggable\nSound: death\nscore -1, lives 2, flash 0.48, scene Game")]
	[InlineData (2, "Draggable\nSound: death\nscore -1, lives 3, flash 0.48, scene Game")]
	[InlineData (3, "Ad: interstitial shown\nSound: death\nAd: banner removed\nscore 0, lives 3, flash 0.00, scene GameOver")]
	public void HittingACivilianCostsWhatTheModeSays (int mode, string then)
	{
		Put (Get<Spawner> ().enemies[1]);
		var seen = Play ("mode " + mode, "touch 640 360 Began", "wait 0.04");
		Assert.Contains (then, seen);
		Assert.Equal (mode < 3, seen.Contains ("DeathSmoke(Clone)"));
		Assert.DoesNotContain ("[civilian]", seen);
	}

	[Theory]
	[InlineData ("touch 740 410 Ended")]
	[InlineData ("touch 740 410 Stationary 900 600 Began")]
	public void TheCrosshairFollowsOneFingerUntilItLiftsOrASecondLands (string end)
	{
		// 740, 410 maps to 1, 0.5; the crosshair must stay there, so the last move is not
		// followed.
		Play ("touch 640 360 Began", "touch 740 410 Moved", end, "touch 840 560 Moved");
		Assert.Contains ("score 0, lives 3, flash 0.00, scene Game\n  Camera [Untagged] 0.00 0.00 -10.00\n  Crosshair [Draggable] 1.00 0.50 5.00", Program.Show ());
	}

	[Fact]
	public void TheMenuShowsItsBannerAndEscapeQuits ()
	{
		Assert.Contains ("Ad: banner shown at Bottom", Play ("key Escape"));
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void TheSpawnerSendsARandomEnemyEveryFiveToSevenSeconds ()
	{
		// 2.9 seconds is 145 frames on top of the constructor's one, and no character may exist
		// yet.
		Play ("wait 2.9");
		Assert.Equal (0, Characters ());
		Play ("wait 0.2");
		var first = Get<MoveCharacter> ();
		// A zombie must stand at z 0, any other character at z 1.
		Assert.Equal ((1, first.tag == "zombie" ? 0 : 1), (Characters (), first.transform.position.z));
		Assert.InRange (first.speed, 1, 4);
		Play ("wait 7");
		Assert.Equal (2, Characters ());
	}

	[Fact]
	public void ACharacterReachingTheRightEdgeIsReplacedAtTheLeft ()
	{
		// With speed 1 from x 5.5, the walker reaches x 6 and overlaps the edge trigger half a
		// second in.
		Put (Get<SpawnNewCharacter> ().c4, 5.5f);
		Play ("wait 1");
		var walker = Get<MoveCharacter> ().transform.position;
		Assert.Equal (1, Characters ());
		Assert.InRange (walker.x, -6, -5);
		Assert.InRange (walker.y, -1.8f, 2.3f);
	}

	[Fact]
	public void AnEndedDeathAnimationRemovesItsSplash ()
	{
		Put (Get<Movecrosshair> ().deathSplash);
		Assert.DoesNotContain ("DeathSplash", Play ("animation"));
	}

	[Fact]
	public void TheTestWalkerGoesOneUnitASecondUntilItLeaves ()
	{
		Assert.Contains ("TestEnemy(Clone) [Untagged] 1.00 0.00", Play ("wait 1"));
		Assert.DoesNotContain ("TestEnemy(Clone) [", Play ("wait 7.1"));
	}

	[Fact]
	public void TestSpawnLogsOneEnemyAtTheOrigin ()
	{
		// Already in log from the build and the first frame the constructor ran.
		Assert.Contains ("Entered start\nTestEnemy(Clone)\n", log.ToString ());
		Assert.EndsWith ("TestEnemy(Clone) [Untagged] 0.00 0.00 0.00\n", Program.Show ());
	}
}
