/*
 * Carries the player on a rotating platform. When the car comes within 0.8 units of the platform
 * centre on x and z, it is frozen, made a child of the platform, the sound plays and the Rotate
 * animation starts. PlayerMakeActive undoes this by restoring the saved parent and unit scale and
 * unfreezing the car. The static flag stops GamePlayController from unfreezing the car in between.
 */
using UnityEngine;

public class RotatingPlatform : MonoBehaviour 
{
	private GameObject MainPlayer;
	private Transform PlayerParent;
	public static bool IsRotatingPlatform = false;

	// Use this for initialization
	void Start () 
	{
		MainPlayer = GameObject.FindGameObjectWithTag("Player");
		IsRotatingPlatform = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(CanvasController.GamePlayEnabled)
		{
			// Moving ten or more units away clears Rotate, so the platform can carry the car
			// again.
			if(Vector3.Distance(MainPlayer.transform.position, transform.position) >= 10.0f)
			{
				GetComponent<Animator>().SetBool("Rotate", false);
			}

			// Finds the Player-tagged object again if the stored one has been deactivated.
			if(!MainPlayer.activeSelf)
			{
				MainPlayer = GameObject.FindGameObjectWithTag("Player");
			}
			if(!GetComponent<Animator>().GetBool("Rotate"))
			{
				if(MainPlayer.transform.position.x <= this.transform.position.x + 0.8)
				{
					if(MainPlayer.transform.position.x >= this.transform.position.x - 0.8)
					{
						if(MainPlayer.transform.position.z <= this.transform.position.z + 0.8)
						{
							if(MainPlayer.transform.position.z >= this.transform.position.z - 0.8)
							{
								PlayerParent = MainPlayer.transform.parent;
								GetComponent<AudioSource>().PlayDelayed(0.5f);
								MainPlayer.GetComponent<Rigidbody>().isKinematic = true;
								IsRotatingPlatform = true;
								GetComponent<Collider>().enabled = false;
								MainPlayer.transform.parent = this.transform;
								GetComponent<Animator>().SetBool("Rotate", true);
							}
						}
					}
				}
			}
		}
	
	}

	public void PlayerMakeActive()
	{
		MainPlayer.transform.parent = PlayerParent;
		MainPlayer.transform.localScale = new Vector3(1,1,1);
		GetComponent<Collider>().enabled = true;
		MainPlayer.GetComponent<Rigidbody>().isKinematic = false;
		IsRotatingPlatform = false;
	}

}
