using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test begins with no prefs and an empty scene 1.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest ()
	{
		PlayerPrefs.DeleteAll ();
		Application.LoadLevel (1);
	}

	/// <summary>
	/// Sets the prefs a menu would set, builds the example's level and plays its first frame.
	/// </summary>
	protected static Level StartLevel (int level = 1, int vehicle = 1, int rings = 3)
	{
		PlayerPrefs.SetInt ("level", level);
		PlayerPrefs.SetInt ("VehicleType", vehicle);
		var built = Level.Build (rings);
		PlayerLoop.Frame (0.02f);
		return built;
	}

	protected static string Printed (Action act)
	{
		var console = Console.Out;
		var printed = new StringWriter ();
		Console.SetOut (printed);
		try
		{
			act ();
		}
		finally
		{
			Console.SetOut (console);
		}
		return printed.ToString ();
	}

	protected static CheckPoint PassCheckPoint (Level level)
	{
		var checkPoint = Level.Make ("CheckPoint").AddComponent<CheckPoint> ();
		checkPoint.transform.position = new Vector3 (0, 0, 20);
		checkPoint.MainCanvas = level.Canvas.gameObject;
		checkPoint.LookAt1 = Level.Make ("LookAt1").transform;
		checkPoint.LookAt1.position = new Vector3 (10, 0, 20);
		checkPoint.LookAt2 = Level.Make ("LookAt2").transform;
		level.Car.AddComponent<Collider> ();
		checkPoint.gameObject.SendMessage ("OnTriggerEnter", level.Car.GetComponent<Collider> ());
		return checkPoint;
	}

	protected static GameObject MakePlatform ()
	{
		var platform = Level.Make ("Platform");
		platform.transform.position = new Vector3 (20, 0, 0);
		platform.AddComponent<Animator> ();
		platform.AddComponent<AudioSource> ();
		platform.AddComponent<Collider> ();
		platform.AddComponent<RotatingPlatform> ();
		return platform;
	}
}
