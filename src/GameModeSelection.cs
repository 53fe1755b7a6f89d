/*
 * Builds the level scene from PlayerPrefs. It shows only the level object and vehicle that match
 * the stored level and VehicleType and fills in the level and coin labels. It then points the
 * camera at the chosen car and enables the camera scripts and GamePlayController.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameModeSelection : MonoBehaviour 
{
	public GameObject[] LevelObjects;
	public int sample;
	public bool IsTesting;

	public int TruckTypeSample;
	public bool IsTruckTesting;

	int CurrentLevel;
	int VehicleType;


	public GameObject MainCamera;
	public Text LevelLabel;
	public Text CoinsLabel;

	public GameObject[] Players;

	// Use this for initialization
	void Start () 
	{
		IsTesting = false;
		IsTruckTesting = false;
		if (IsTesting) 
		{
			PlayerPrefs.SetInt ("level", sample);
		}
		CurrentLevel = PlayerPrefs.GetInt ("level");
		LevelLabel.text = "Level " + CurrentLevel.ToString ();
		CoinsLabel.text = PlayerPrefs.GetInt ("EarnedCoins").ToString ();

		if (IsTruckTesting) 
		{
			PlayerPrefs.SetInt ("VehicleType", TruckTypeSample);
		}
		VehicleType = PlayerPrefs.GetInt ("VehicleType");
		for (int i = 0; i < LevelObjects.Length; i++) 
		{
			// Levels count from 1 while the array counts from 0, so level 3 activates
			// LevelObjects[2].
			if (i != CurrentLevel - 1) 
			{
				LevelObjects [i].SetActive (false);
			} 
			else 
			{
				LevelObjects [i].SetActive (true);
			}
		}

		// GameObject.Find only finds active objects, so these vehicles must start active;
		// VehicleType values 1 to 5 map to these slots in order.
		Players[0] = GameObject.Find("Player_Cruiser");
		Players[1] = GameObject.Find("Player_Mercedez");
		Players[2] = GameObject.Find("Player_Camaro");
		Players[3] = GameObject.Find("Player_Jeep");
		Players[4] = GameObject.Find("Player_Hummer");

		for(int j = 0; j < Players.Length; j++)
		{
			if(j != VehicleType-1)
			{
				Players[j].SetActive(false);
			}
			else
			{
				Players[j].SetActive(true);
			}
				
		}

		
		MainCamera.GetComponent<RCCCarCamera> ().playerCar = Players[VehicleType-1].transform;
		MainCamera.GetComponent<RCCCarCamera> ().enabled = true;
		MainCamera.GetComponent<RCCCamManager> ().enabled = true;

		// GamePlayController is enabled last, so its Start runs after the chosen vehicle is the
		// only active Player-tagged car.
		GetComponent<GamePlayController>().enabled = true;
	}
		
	// Update is called once per frame
	void Update () {
	
	}
}
