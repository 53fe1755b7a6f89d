/*
 * Checks game rules by building a fresh level with the base class's StartLevel, then advancing
 * frames, sending messages or calling handlers directly and asserting on statics, prefs and
 * objects. GamePlayController's counters are read through the type, so they are shared static
 * state. Each test therefore relies on the base constructor clearing prefs and reloading scene 1,
 * and on tests running one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : SceneTest
{
	[Fact]
	public void OtherLevelsObjectsAreHidden ()
	{
		var level = StartLevel (level: 2);
		// activeInHierarchy is also false when a parent is inactive, so this catches rings hidden
		// either way while the level pref is 2.
		Assert.False (level.Rings[0].gameObject.activeInHierarchy);
	}

	[Fact]
	public void RingOutOfOrderIsIgnored ()
	{
		var level = StartLevel ();
		// Ring 1 is hit before ring 0, so the count must stay 0 and the ring must stay active.
		level.Rings[1].gameObject.SendMessage ("OnTriggerEnter", GameObject.FindWithTag ("PlayerCollider").GetComponent<Collider> ());
		Assert.Equal (0, GamePlayController.TargetsReached);
		Assert.True (level.Rings[1].gameObject.activeSelf);
	}

	[Fact]
	public void OnlyTheNextEightRingsShowAndTheNextIsMarked ()
	{
		var level = StartLevel (rings: 10);
		PlayerLoop.Frame (0.02f);
		// With 10 rings, Range(1, 10) maps to eight true values then two false, so rings 9 and 10
		// start hidden.
		Assert.Equal (Enumerable.Range (1, 10).Select (n => n <= 8), level.Rings.Select (r => r.GetComponent<Renderer> ().enabled));
		Assert.Equal (new[] { "NextRing", "RingNormal" }, level.Rings.Take (2).Select (r => r.GetComponent<Renderer> ().material.name));
		// Reaching ring 0 slides the window, so the ninth ring, index 8, must become visible.
		level.DriveTo (level.Rings[0].gameObject);
		PlayerLoop.Frame (0.02f);
		Assert.True (level.Rings[8].GetComponent<Renderer> ().enabled);
	}

	[Fact]
	public void InvertedRingsRenumberAndAreReachedInTheirNewOrder ()
	{
		var level = StartLevel (rings: 4);
		level.Rings[0].IsInverted = level.Rings[3].IsInverted = true;
		PlayerLoop.Frame (0.02f);
		// Inverting the first and last of four rings swaps their serial numbers, giving 4, 2, 3,
		// 1.
		Assert.Equal (new[] { 4, 2, 3, 1 }, level.Rings.Select (r => r.SerialNumber));
		// Serial order visits indices 3, 1, 2, 0, and all four must count.
		foreach (var ring in level.Rings.OrderBy (r => r.SerialNumber))
			level.DriveTo (ring.gameObject);
		Assert.Equal (4, GamePlayController.TargetsReached);
	}

	[Fact]
	public void ParkingOutsideTheSpotDoesNothing ()
	{
		var level = StartLevel (rings: 0);
		// 0.9 along x and -0.9 along z from the spot must each leave the redial image off after
		// 0.1 seconds.
		foreach (var offset in new[] { new Vector3 (0.9f, 0, 0), new Vector3 (0, 0, -0.9f) })
		{
			level.Car.transform.position = level.Parking.transform.position + offset;
			Level.Play (0.1f);
			Assert.False (level.RedialImage.activeSelf);
		}
	}

	[Fact]
	public void UnlockedLevelOnlyGrowsAndStopsAt20 ()
	{
		// Completing level 1 with 5 unlocked keeps 5, and completing level 20 with 20 unlocked
		// stays at 20.
		foreach (var (played, unlocked) in new[] { (1, 5), (20, 20) })
		{
			PlayerPrefs.SetInt ("UnlockedLevel", unlocked);
			StartLevel (level: played).Canvas.OnLevelComplete ();
			Assert.Equal (unlocked, PlayerPrefs.GetInt ("UnlockedLevel"));
		}
	}

	[Fact]
	public void NextLevelAfterTheLastGoesToTheMenu ()
	{
		StartLevel (level: 20).Canvas.OnLevelChange ();
		// The level pref stays 20 and scene 0 is loaded.
		Assert.Equal ((20, 0), (PlayerPrefs.GetInt ("level"), Application.loadedLevel));
	}

	[Theory]
	[InlineData (2, 1)]
	[InlineData (5, 3)]
	[InlineData (0, 0)]
	public void StarsFollowTheChancesLeft (int chances, int stars)
	{
		var level = StartLevel ();
		GamePlayController.Chances = chances;
		level.LevelCompleteDialogue.SetActive (true);
		Level.Play (1.5f);
		Assert.Equal (stars, level.LevelCompleteDialogue.GetComponent<StarsAndRewards> ().Stars.Count (s => s.activeSelf));
	}

	[Fact]
	public void SecondHitWithinTheGraceCostsNothing ()
	{
		var level = StartLevel ();
		Level.Make ("Grace").AddComponent<CollisionEnablingScript> ();
		var hurdle = Level.Make ("Hurdle");
		hurdle.AddComponent<HurdlesCollisionScript> ();
		PlayerLoop.Frame (0.02f);
		// Hits come after 0, 2.5 and 0.6 more seconds; the first two leave Chances at 5 and the
		// third drops it to 4.
		foreach (var (wait, chances) in new[] { (0f, 5), (2.5f, 5), (0.6f, 4) })
		{
			Level.Play (wait);
			hurdle.SendMessage ("OnCollisionEnter", new Collision (GameObject.FindWithTag ("PlayerCollider")));
			Assert.Equal (chances, GamePlayController.Chances);
		}
	}

	[Fact]
	public void GameOverNeverFollowsSuccess ()
	{
		var level = StartLevel ();
		level.Canvas.OnLevelComplete ();
		GamePlayController.Chances = 0;
		Level.Play (4);
		Assert.False (level.GameOverDialogue.activeSelf);
	}

	[Fact]
	public void EscapeWhilePausedDoesNothing ()
	{
		var level = StartLevel ();
		level.Canvas.OnPause ();
		// The menu is hidden by hand, so only an Escape press handled during the pause could show
		// it again.
		level.PauseMenu.SetActive (false);
		Input.ReleaseKey (KeyCode.Escape);
		PlayerLoop.Frame (0.02f);
		Assert.False (level.PauseMenu.activeSelf);
	}

	[Fact]
	public void CheckpointLooksAtTheSecondTargetAfterLevel3 ()
	{
		var level = StartLevel (level: 4);
		var checkPoint = PassCheckPoint (level);
		// Assert.Same needs the very LookAt2 transform, not an equal position.
		Assert.Same (checkPoint.LookAt2, level.Canvas.GetComponent<ResetPlayer> ().LookAt);
	}

	[Fact]
	public void PlatformRearmsTenUnitsAway ()
	{
		var level = StartLevel ();
		var platform = MakePlatform ();
		level.Car.transform.position = platform.transform.position;
		PlayerLoop.Frame (0.02f);
		platform.SendMessage ("PlayerMakeActive");
		// The platform sits at x 20, so the car is 0, 9 and 10 units away; rotation stops at 10.
		foreach (var (away, rotating) in new[] { (0f, true), (9f, true), (10f, false) })
		{
			level.Car.transform.position = platform.transform.position + new Vector3 (away, 0, 0);
			PlayerLoop.Frame (0.02f);
			Assert.Equal (rotating, platform.GetComponent<Animator> ().GetBool ("Rotate"));
		}
	}
}
