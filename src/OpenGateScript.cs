using UnityEngine;

/// <summary>
/// Only looks up the player car; it does nothing with it.
/// </summary>
public class OpenGateScript : MonoBehaviour 
{
	public GameObject PlayerVehicle;
	// Use this for initialization
	void Start () 
	{
		PlayerVehicle = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}



}
