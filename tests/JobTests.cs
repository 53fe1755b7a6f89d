/*
 * Tests that build a scene with StartLevel or Level.Make, advance it with PlayerLoop.Frame or
 * Level.Play, deliver contacts and animation events by SendMessage as physics would, then assert
 * on active flags, PlayerPrefs, static game fields, printed lines and GUI.drawn. Static fields
 * such as GamePlayController.Chances are set directly to reach a state without playing up to it.
 * Frames are 0.02 s, and a coroutine wait only ends once Time.time passes it, so each Play length
 * sits just past the wait it must cross and short of the next one.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of shared/JOBS.md, from what starts it to its result.
/// </summary>
public class JobTests : SceneTest
{
	[Fact]
	public void LevelStartKeepsTheChosenCarAndShowsTheLevel ()
	{
		PlayerPrefs.SetInt ("EarnedCoins", 40);
		var level = StartLevel (vehicle: 3);
		var camera = GameObject.FindWithTag ("MainCamera");
		// Vehicle 3 should leave only index 2, Player_Camaro, active; Build gave ResetPlayer that
		// same index as its Player, since it reads VehicleType minus one.
		Assert.Equal (new[] { false, false, true, false, false }, level.Cars.Select (c => c.activeSelf));
		Assert.True (level.Rings[0].gameObject.activeInHierarchy);
		// EarnedCoins set to 40 before the level starts must come back as the text "40" in the
		// coins label.
		Assert.Equal (("Level 1", "40"), (level.LevelLabel.text, level.CoinsLabel.text));
		Assert.Same (level.Cars[2].transform, camera.GetComponent<RCCCarCamera> ().playerCar);
		// Build leaves both camera components disabled, so this passing means level start switched
		// them on and aimed the camera at the kept car.
		Assert.True (camera.GetComponent<RCCCarCamera> ().enabled && camera.GetComponent<RCCCamManager> ().enabled);
		Assert.True (GameObject.Find ("GameMode").GetComponent<GamePlayController> ().enabled);
	}

	[Fact]
	public void RingReachedInOrderCountsAndHides ()
	{
		var level = StartLevel ();
		level.DriveTo (level.Rings[0].gameObject);
		// The extra frame lets the scripts act on the trigger contact that DriveTo has just
		// delivered.
		PlayerLoop.Frame (0.02f);
		Assert.False (level.Rings[0].gameObject.activeSelf);
		Assert.Equal ((1, 1), (GamePlayController.TargetsReached, PlayerPrefs.GetInt ("EarnedItems")));
		Assert.True (GameObject.Find ("Ding").GetComponent<AudioSource> ().isPlaying && !PlayDingSound.PlayingDing);
		// The next ring in order is marked by swapping its material for the one loaded as
		// NextRing.
		Assert.Equal ("NextRing", level.Rings[1].GetComponent<Renderer> ().material.name);
	}

	[Fact]
	public void ParkingFillsTheDialThenCompletesTheLevel ()
	{
		// With no rings, Build puts the parking spot at z 10, that is 10 × (0 + 1).
		var level = StartLevel (rings: 0);
		level.DriveTo (level.Parking);
		PlayerLoop.Frame (0.02f);
		Assert.True (level.RedialImage.activeSelf && level.Car.GetComponent<Rigidbody> ().isKinematic);
		// The dial gains deltaTime / 2 a frame, 0.01 at 0.02 s, so it reaches 1 after about 100
		// frames; 2.1 s is about 105 frames, and Mathf.Min stops it at exactly 1.
		Assert.Contains ("(ad) interstitial ad", Printed (() => Level.Play (2.1f)));
		Assert.Equal (1, level.RedialImage.GetComponent<Image> ().fillAmount);
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedLevel"));
		// At completion the dialogue is still hidden; one more second of frames must show it.
		Assert.False (level.LevelCompleteDialogue.activeSelf);
		Level.Play (1);
		Assert.True (level.LevelCompleteDialogue.activeSelf && !level.GamePlayGraphics.activeSelf);
	}

	[Fact]
	public void RewardsPayForChancesLeftWithStarsHalfASecondApart ()
	{
		var level = StartLevel ();
		var stars = level.LevelCompleteDialogue.GetComponent<StarsAndRewards> ().Stars;
		PlayerPrefs.SetInt ("EarnedCoins", 5);
		GamePlayController.Chances = 4;
		level.LevelCompleteDialogue.SetActive (true);
		PlayerLoop.Frame (0.02f);
		// 5 coins already held plus 40 for four chances left, 10 a chance, gives 45.
		Assert.Equal (45, PlayerPrefs.GetInt ("EarnedCoins"));
		Assert.Equal (new[] { true, false, false }, stars.Select (s => s.activeSelf));
		Assert.True (level.LevelCompleteDialogue.GetComponent<AudioSource> ().isPlaying);
		// 0.6 s crosses the first half-second wait, so the second star shows, but not the
		// one-second wait of the third.
		Level.Play (0.6f);
		Assert.Equal (new[] { true, true, false }, stars.Select (s => s.activeSelf));
	}

	[Fact]
	public void CrashCostsAChanceAndAHeart ()
	{
		var level = StartLevel ();
		var hearts = Enumerable.Range (0, 6).Select (i => Level.Make ("Heart" + i)).ToArray ();
		Level.Make ("Health").AddComponent<HealthbarScript> ().Hearts = hearts;
		Level.Make ("Grace").AddComponent<CollisionEnablingScript> ();
		var hurdle = Level.Make ("Hurdle");
		hurdle.AddComponent<HurdlesCollisionScript> ();
		PlayerLoop.Frame (0.02f);
		// The collision is handed straight to the hurdle with the car as the other object; the
		// vibrate line shows the crash registered.
		Assert.Contains ("(device) vibrate", Printed (() => hurdle.SendMessage ("OnCollisionEnter", new Collision (level.Car))));
		PlayerLoop.Frame (0.02f);
		// One crash should leave Chances at 5 and five of the six hearts active.
		Assert.Equal ((5, 5), (GamePlayController.Chances, hearts.Count (h => h.activeSelf)));
	}

	[Fact]
	public void NoChancesLeftEndsTheGameOnce ()
	{
		var level = StartLevel ();
		GamePlayController.Chances = 0;
		// About 145 frames with no chances left must print the video ad exactly once, so the end
		// of the game runs a single time.
		Assert.Single (Regex.Matches (Printed (() => Level.Play (2.9f)), "video ad"));
		// After 2.9 s gameplay and the pause button are off but the dialogue is not yet shown; 0.2
		// s more must show it.
		Assert.False (CanvasController.GamePlayEnabled || level.PauseButton.activeSelf || level.GameOverDialogue.activeSelf);
		Level.Play (0.2f);
		Assert.True (level.GameOverDialogue.activeSelf && !level.GamePlayGraphics.activeSelf);
	}

	[Fact]
	public void PauseFreezesTheCarAndResumeFreesIt ()
	{
		var level = StartLevel ();
		var body = level.Car.GetComponent<Rigidbody> ();
		// The release lasts one frame only, because Frame clears Input.released after OnGUI.
		Input.ReleaseKey (KeyCode.Escape);
		Assert.Contains ("video ad", Printed (() => PlayerLoop.Frame (0.02f)));
		Assert.True (level.PauseMenu.activeSelf && !CanvasController.GamePlayEnabled && body.isKinematic);
		level.Canvas.OnResume ();
		PlayerLoop.Frame (0.02f);
		Assert.False (level.PauseMenu.activeSelf || !CanvasController.GamePlayEnabled || body.isKinematic);
	}

	[Fact]
	public void NextLevelMenuAndRetryLoadScenes ()
	{
		StartLevel ().Canvas.OnLevelChange ();
		// Moving to the next level raises "level" from 1 to 2 but loads scene 1 again; LoadLevel
		// unloads every object, so the old Canvas is no longer found.
		Assert.Equal ((2, 1), (PlayerPrefs.GetInt ("level"), Application.loadedLevel));
		Assert.Null (GameObject.Find ("Canvas"));
		StartLevel ().Canvas.OnMainMenu ();
		Assert.Equal (0, Application.loadedLevel);
		StartLevel ().Canvas.OnRetry ();
		Assert.Equal (1, Application.loadedLevel);
		Assert.Null (GameObject.Find ("Canvas"));
	}

	[Fact]
	public void CheckpointIsWhereSaveMePutsTheCar ()
	{
		var level = StartLevel ();
		var reset = level.Canvas.GetComponent<ResetPlayer> ();
		PassCheckPoint (level);
		PlayerLoop.Frame (0.02f);
		Assert.True (reset.SaveMeBtn.activeSelf);
		reset.ResetPlayerNow ();
		// After the checkpoint, save-me should put the car at z 20 facing 90 degrees of yaw.
		Assert.Equal (20, level.Car.transform.position.z);
		Assert.Equal (90, level.Car.transform.eulerAngles.y, 0.01);
	}

	[Fact]
	public void SteeringControlsCycle ()
	{
		var steer = Level.Make ("Steer").AddComponent<ChangeSteerType> ();
		// Start must run first, so the first ChangeControls call already yields Steering; three
		// calls cycle through all three types.
		PlayerLoop.Frame (0.02f);
		var seen = Enumerable.Range (0, 3).Select (_ => { steer.ChangeControls (); return ChangeSteerType.ControlType; }).ToArray ();
		Assert.Equal (new[] { "Steering", "Tilt", "Buttons" }, seen);
	}

	[Fact]
	public void BarrierOpensForThePlayerAndCloses ()
	{
		var car = Level.Make ("Car", tag: "Player").AddComponent<Collider> ();
		var gate = Level.Make ("Gate");
		var animator = gate.AddComponent<Animator> ();
		gate.AddComponent<AudioSource> ();
		gate.AddComponent<BarrierScript> ();
		var opener = gate.AddComponent<OpenGateScript> ();
		PlayerLoop.Frame (0.02f);
		// Start is expected to find the Player-tagged object and keep it as PlayerVehicle.
		Assert.Same (car.gameObject, opener.PlayerVehicle);
		gate.SendMessage ("OnTriggerEnter", car);
		Assert.True (animator.GetBool ("OpenGate") && gate.GetComponent<AudioSource> ().isPlaying);
		gate.SendMessage ("OnTriggerExit", car);
		Assert.False (animator.GetBool ("OpenGate"));
	}

	[Fact]
	public void PlatformCarriesTheCarUntilItsAnimationFreesIt ()
	{
		var level = StartLevel ();
		var platform = MakePlatform ();
		var body = level.Car.GetComponent<Rigidbody> ();
		level.Car.transform.position = new Vector3 (20.5f, 0, 0.5f);
		PlayerLoop.Frame (0.02f);
		// Two frames pass before the platform has taken the car, parented it and made it
		// kinematic.
		PlayerLoop.Frame (0.02f);
		Assert.Same (platform.transform, level.Car.transform.parent);
		Assert.True (body.isKinematic && platform.GetComponent<Animator> ().GetBool ("Rotate") && platform.GetComponent<AudioSource> ().isPlaying);
		// This stands in for the animation event that frees the car at the end of the platform's
		// turn.
		platform.SendMessage ("PlayerMakeActive");
		Assert.Null (level.Car.transform.parent);
		Assert.False (body.isKinematic);
	}

	[Fact]
	public void RockFallsWhenThePlayerComesNear ()
	{
		var car = Level.Make ("Car", tag: "Player");
		car.transform.position = new Vector3 (0, 0, 30);
		var rock = Level.Make ("Rock");
		var body = rock.AddComponent<Rigidbody> ();
		body.useGravity = false;
		rock.AddComponent<Collider> ().enabled = false;
		var sound = rock.AddComponent<AudioSource> ();
		sound.enabled = false;
		rock.AddComponent<RockFallingScript> ().Distance = 10;
		PlayerLoop.Frame (0.02f);
		Assert.False (body.useGravity);
		car.transform.position = new Vector3 (0, 0, 5);
		PlayerLoop.Frame (0.02f);
		// Moving the car away again does not stop the fall once it has started.
		car.transform.position = new Vector3 (0, 0, 30);
		Assert.True (body.useGravity && rock.GetComponent<Collider> ().enabled && sound.enabled);
		// About 5 s after the fall the sound is switched off again.
		Level.Play (5.1f);
		Assert.False (sound.enabled);
	}

	[Fact]
	public void TrafficShowsNearAndHidesOnlyWellBeyond ()
	{
		var car = Level.Make ("Car", tag: "Player");
		var trigger = Level.Make ("Trigger").AddComponent<TraficTrigger> ();
		trigger.TriggerDistance = 30;
		trigger.TriggerVehicle = Level.Make ("Bus");
		trigger.PathOfVehicle = Level.Make ("Path");
		// The vehicle and path show inside 30 units (at 25), stay shown at 45 and hide at 51 and
		// 60, so hiding needs a distance between 45 and 51, well past the showing distance.
		foreach (var (distance, shown) in new[] { (60, false), (25, true), (45, true), (51, false) })
		{
			car.transform.position = new Vector3 (0, 0, distance);
			PlayerLoop.Frame (0.02f);
			Assert.Equal ((shown, shown), (trigger.TriggerVehicle.activeSelf, trigger.PathOfVehicle.activeSelf));
		}
	}

	[Fact]
	public void AlarmSoundsForSixSeconds ()
	{
		var parked = Level.Make ("ParkedCar");
		var sound = parked.AddComponent<AudioSource> ();
		sound.enabled = false;
		parked.AddComponent<CarAlarmEnable> ();
		PlayerLoop.Frame (0.02f);
		parked.SendMessage ("OnCollisionEnter", new Collision (Level.Make ("Car", tag: "Player")));
		// At 5.9 s the alarm still sounds; by 6.1 s it is off.
		Level.Play (5.9f);
		Assert.True (sound.enabled);
		Level.Play (0.2f);
		Assert.False (sound.enabled);
	}

	[Fact]
	public void ScreenFadesInFromBlack ()
	{
		Level.Make ("Fade").AddComponent<CameraFade> ().BG_Black = new Texture2D ();
		Level.Play (0.9f);
		// GUI.drawn holds only the last frame's drawing, so Single is the one fade texture: still
		// fully black at 0.9 s and fully faded by 1.6 s.
		Assert.Equal (Color.black, GUI.drawn.Single ().color);
		Level.Play (0.7f);
		Assert.True (GUI.drawn.Single ().color.a <= 0);
	}

	[Fact]
	public void LevelLookDimsTheLightAndTurnsFogOn ()
	{
		RenderSettings.fog = false;
		Level.Make ("Look").AddComponent<GameAppearanceOveride> ();
		PlayerLoop.Frame (0.02f);
		Assert.Equal ((0.3f, true), (RenderSettings.ambientIntensity, RenderSettings.fog));
	}

	[Fact]
	public void NameLabelShowsWhileVisibleAndPlaying ()
	{
		var level = StartLevel ();
		var bus = Level.Make ("Bus");
		bus.transform.position = new Vector3 (0, 1, 10);
		var renderer = bus.AddComponent<Renderer> ();
		var caption = bus.AddComponent<CaptionScript> ();
		caption.Name = "Bus";
		caption.Label = new GUIStyle ();
		PlayerLoop.Frame (0.02f);
		var label = GUI.drawn.Single (d => d.text == "Bus");
		Assert.Equal ((19, Color.green, "Squares Bold Free"), (label.style.fontSize, label.style.normal.textColor, label.style.font.name));
		// 960 is half the 1920-wide stub screen, where a point with zero x relative to the camera
		// lands.
		Assert.Equal (960, label.position.x, 0.01);
		renderer.enabled = false;
		PlayerLoop.Frame (0.02f);
		// A disabled renderer makes isVisible false, so no label is drawn; pausing hides it too.
		Assert.DoesNotContain (GUI.drawn, d => d.text == "Bus");
		renderer.enabled = true;
		level.Canvas.OnPause ();
		PlayerLoop.Frame (0.02f);
		Assert.DoesNotContain (GUI.drawn, d => d.text == "Bus");
	}

	[Fact]
	public void ArrowTurnsTowardTheParkingSign ()
	{
		var sign = Level.Make ("ParkingSign");
		sign.transform.position = new Vector3 (10, 0, 0);
		var arrow = Level.Make ("Arrow").AddComponent<IndicatorArrow> ();
		PlayerLoop.Frame (0.02f);
		// The arrow sits at the origin: a sign at x 10 gives atan2(10, 0) = 90 degrees of yaw, one
		// at z −10 gives atan2(0, −10) = 180.
		Assert.Equal (90, arrow.transform.eulerAngles.y, 0.01);
		sign.transform.position = new Vector3 (0, 0, -10);
		PlayerLoop.Frame (0.02f);
		Assert.Equal (180, arrow.transform.eulerAngles.y, 0.01);
	}

	[Fact]
	public void RotorTurnsSpeedDegreesAFrame ()
	{
		var rotor = Level.Make ("Rotor").AddComponent<RotorsRotate> ();
		rotor.speed = 5;
		rotor.Around = RotorsRotate.RotateAround.Around_Y;
		PlayerLoop.Frame (0.02f);
		PlayerLoop.Frame (0.02f);
		// Start and Update run in the same frame, so two frames at 5 degrees each turn the rotor
		// 10 degrees around y.
		Assert.Equal (10, rotor.transform.eulerAngles.y, 0.01);
	}
}
