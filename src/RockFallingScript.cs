/*
 * Once the player comes within Distance, releases the rock by switching on gravity and its
 * collider, and plays its sound for five seconds.
 */
using UnityEngine;
using System.Collections;

public class RockFallingScript : MonoBehaviour 
{
	public GameObject PlayerVehicle; 
	public int Distance;
	// Use this for initialization
	void Start () 
	{
		PlayerVehicle = GameObject.FindGameObjectWithTag("Player");
	}

	// Update is called once per frame
	void Update () 
	{
		if(Vector3.Distance(transform.position, PlayerVehicle.transform.position) < Distance)
		{
			GetComponent<Rigidbody>().useGravity = true;
			GetComponent<Collider>().enabled= true;
			// Nothing here turns gravity off again, so the rock stays released.
			StartCoroutine(PlaySound());
		}
	}

	IEnumerator PlaySound()
	{
		GetComponent<AudioSource>().enabled = true;
		yield return new WaitForSeconds(5.0f);
		GetComponent<AudioSource>().enabled = false;
	}
		
}
