// The engine's part for level 1's scene: the objects, names, tags and inspector fields that the scripts
// read, as the scene file would hold them. No scene files exist, so the host builds it in code.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Level
{
	public CanvasController Canvas;
	public GameObject[] Cars;
	public RingScript[] Rings;
	public GameObject Parking, RedialImage, LevelCompleteDialogue, GameOverDialogue, PauseMenu, PauseButton, GamePlayGraphics;
	public Text LevelLabel, CoinsLabel;

	/// <summary>
	/// The car that GameModeSelection kept.
	/// </summary>
	public GameObject Car => Cars.Single (c => c.activeSelf);

	public static GameObject Make (string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		var made = new GameObject (name) { tag = tag };
		made.transform.parent = parent?.transform;
		made.SetActive (active);
		return made;
	}

	/// <summary>
	/// Opens scene 1 and builds a level of rings 1 to ringCount, 10 units apart along z, and the
	/// parking spot 10 units past the last.
	/// </summary>
	public static Level Build (int ringCount = 3)
	{
		Application.LoadLevel (1);
		var level = new Level ();
		var canvasObject = Make ("Canvas");
		level.GamePlayGraphics = Make ("GamePlayGraphics", canvasObject);
		level.PauseButton = Make ("pause_btn", level.GamePlayGraphics);
		level.PauseMenu = Make ("PauseMenu", canvasObject, active: false);
		level.GameOverDialogue = Make ("GameOverDialogue", canvasObject, active: false);
		level.LevelCompleteDialogue = Make ("LevelCompleteDialogue", canvasObject, active: false);
		level.LevelLabel = Make ("LevelLabel", level.GamePlayGraphics).AddComponent<Text> ();
		level.CoinsLabel = Make ("CoinsLabel", level.GamePlayGraphics).AddComponent<Text> ();
		level.RedialImage = Make ("RedialImage", level.GamePlayGraphics);
		level.RedialImage.AddComponent<Image> ();
		level.RedialImage.AddComponent<RadialSlider> ();

		level.Canvas = canvasObject.AddComponent<CanvasController> ();
		level.Canvas.pauseMenu = level.PauseMenu;
		level.Canvas.GameOverDialogue = level.GameOverDialogue;
		level.Canvas.LevelCompleteDialogue = level.LevelCompleteDialogue;
		level.Canvas.GamePlayGraphics = level.GamePlayGraphics;
		level.Canvas.pause_btn = level.PauseButton;

		var rewards = level.LevelCompleteDialogue.AddComponent<StarsAndRewards> ();
		level.LevelCompleteDialogue.AddComponent<AudioSource> ();
		rewards.Stars = Enumerable.Range (1, 3).Select (i => Make ("Star" + i, level.LevelCompleteDialogue)).ToArray ();
		rewards.TotalCoins = Make ("TotalCoins", level.LevelCompleteDialogue).AddComponent<Text> ();

		level.Cars = new[] { "Player_Cruiser", "Player_Mercedez", "Player_Camaro", "Player_Jeep", "Player_Hummer" }.Select (name =>
		{
			var car = Make (name, tag: "Player");
			car.AddComponent<Rigidbody> ();
			Make ("Body", car, "PlayerCollider").AddComponent<Collider> ();
			return car;
		}).ToArray ();

		var reset = canvasObject.AddComponent<ResetPlayer> ();
		reset.Player = level.Cars[PlayerPrefs.GetInt ("VehicleType", 1) - 1];
		reset.SaveMeBtn = Make ("SaveMeBtn", level.GamePlayGraphics);

		var camera = Make ("Main Camera", tag: "MainCamera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<RCCCarCamera> ().enabled = false;
		camera.AddComponent<RCCCamManager> ().enabled = false;

		var levelObject = Make ("Level1");
		level.Rings = Enumerable.Range (1, ringCount).Select (i =>
		{
			var ring = Make ("Ring" + i, levelObject, "Target");
			ring.transform.position = new Vector3 (0, 0, 10 * i);
			ring.AddComponent<Renderer> ();
			var script = ring.AddComponent<RingScript> ();
			script.SerialNumber = i;
			return script;
		}).ToArray ();
		level.Parking = Make ("ParkingLevelComplete", levelObject);
		level.Parking.transform.position = new Vector3 (0, 0, 10 * (ringCount + 1));

		var ding = Make ("Ding");
		ding.AddComponent<AudioSource> ();
		ding.AddComponent<PlayDingSound> ();

		var modes = Make ("GameMode");
		var selection = modes.AddComponent<GameModeSelection> ();
		selection.LevelObjects = new[] { levelObject };
		selection.MainCamera = camera;
		selection.LevelLabel = level.LevelLabel;
		selection.CoinsLabel = level.CoinsLabel;
		selection.Players = new GameObject[5];
		var controller = modes.AddComponent<GamePlayController> ();
		controller.enabled = false;
		controller.RedialImage = level.RedialImage;
		controller.MainCanvas = level.Canvas;
		return level;
	}

	/// <summary>
	/// Plays frames of 20 ms for the given seconds.
	/// </summary>
	public static void Play (float seconds)
	{
		for (float played = 0; played < seconds; played += 0.02f)
			PlayerLoop.Frame (0.02f);
	}

	/// <summary>
	/// Drives the car straight to the target, 0.5 units a frame, and delivers the contact that physics
	/// would when it arrives.
	/// </summary>
	public void DriveTo (GameObject target)
	{
		var car = Car.transform;
		while (Vector3.Distance (car.position, target.transform.position) > 0.5f)
		{
			var way = target.transform.position - car.position;
			car.position = car.position + way * (0.5f / way.magnitude);
			PlayerLoop.Frame (0.02f);
		}
		car.position = target.transform.position;
		target.SendMessage ("OnTriggerEnter", GameObject.FindWithTag ("PlayerCollider").GetComponent<Collider> ());
	}
}
