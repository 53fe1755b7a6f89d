/*
 * Holds the level's shared static state, such as chances left and target counts, and each frame
 * checks for success and failure and freezes or unfreezes the player's rigidbody. Parking within
 * 0.8 units of the ParkingLevelComplete object on x and z freezes the car and shows the radial
 * image. When RadialSlider.angle reaches 1, the canvas is told the level is complete. When chances
 * reach zero, game over is triggered once.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour 
{
	public static int RequiredTargets;
	public static int TargetsReached;
	/// <summary>
	/// Hurdle hits lower this value, and the healthbar shows one heart for each remaining chance,
	/// up to six.
	/// </summary>
	public static int Chances = 6;
	public static GameObject[] Targets;
	public static bool isSuccess;
	public static bool isFailed;

	public static bool IsRedialShow;
	public GameObject RedialImage;

	public CanvasController MainCanvas;

	public GameObject MainPlayer;

	public GameObject parkingSign;
		
	// Use this for initialization
	void Start ()
	{
		TargetsReached = 0;
		Chances = 6;
		isSuccess = false;
		isFailed = false;
		IsRedialShow = false;
		Targets = GameObject.FindGameObjectsWithTag ("Target");
		RequiredTargets = Targets.Length;
		MainPlayer = GameObject.FindGameObjectWithTag ("Player"); 
		parkingSign = GameObject.Find ("ParkingLevelComplete");
		RedialImage.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!isSuccess) 
		{
			// Parking only counts in scenes that contain the sign object.
			if (parkingSign)
			{
				if (MainPlayer.transform.position.x <= parkingSign.transform.position.x + 0.8)
				{
					if (MainPlayer.transform.position.x >= parkingSign.transform.position.x - 0.8) 
					{
						if (MainPlayer.transform.position.z <= parkingSign.transform.position.z + 0.8)
						{
							if (MainPlayer.transform.position.z >= parkingSign.transform.position.z - 0.8) 
							{

								IsRedialShow = true;
								RedialImage.SetActive (true);
								MainPlayer.GetComponent<Rigidbody>().isKinematic = true;
							}
						}
					}
				}
				if (RadialSlider.angle == 1) 
				{
					RedialImage.SetActive (false);
					MainCanvas.OnLevelComplete ();
					isSuccess = true;
				}
			}
		}



		if (!isFailed) 
		{
			if (Chances <= 0) 
			{
				MainCanvas.OnGameOver ();
				isFailed = true;
			}
		}

		if (CanvasController.isPaused) {
			if (!MainPlayer.GetComponent<Rigidbody> ().isKinematic) {
				MainPlayer.GetComponent<Rigidbody> ().isKinematic = true;
			}
		} else {
			// The car is not unfrozen after a failure, while it is parked or while a rotating platform is carrying it.
			if (MainPlayer.GetComponent<Rigidbody> ().isKinematic && !isFailed && !IsRedialShow && !RotatingPlatform.IsRotatingPlatform) {
				MainPlayer.GetComponent<Rigidbody> ().isKinematic = false;
			}
		}
	}
		
}
