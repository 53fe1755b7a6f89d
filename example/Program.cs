// The start: does the engine's part for level 1. It sets the prefs a menu would set, builds the scene,
// plays frames while it drives the chosen car through the rings into the parking spot, and prints what
// the scripts did. Usage: dotnet run --project example [VehicleType 1-5]
using System;
using System.Linq;
using UnityEngine;

PlayerPrefs.SetInt ("level", 1);
PlayerPrefs.SetInt ("VehicleType", args.Length > 0 ? int.Parse (args[0]) : 1);
var level = Level.Build ();
PlayerLoop.Frame (0.02f);
Console.WriteLine ($"Car: {level.Car.name}");
foreach (var ring in level.Rings)
{
	level.DriveTo (ring.gameObject);
	PlayerLoop.Frame (0.02f);
	Console.WriteLine ($"Ring {ring.SerialNumber} reached: {GamePlayController.TargetsReached} of {GamePlayController.RequiredTargets}");
}
level.DriveTo (level.Parking);
while (!level.LevelCompleteDialogue.activeSelf)
	PlayerLoop.Frame (0.02f);
Console.WriteLine ("Level complete");
Level.Play (1.1f);
Console.WriteLine ($"UnlockedLevel {PlayerPrefs.GetInt ("UnlockedLevel")}");
Console.WriteLine ($"EarnedCoins {PlayerPrefs.GetInt ("EarnedCoins")}");
Console.WriteLine ($"Stars {level.LevelCompleteDialogue.GetComponent<StarsAndRewards> ().Stars.Count (s => s.activeSelf)}");
