/*
 * On a player hit, takes one chance and vibrates the device, then clears the shared
 * CollisionEnabled flag so further hurdle hits are briefly ignored.
 */
using UnityEngine;

public class HurdlesCollisionScript : MonoBehaviour 
{

	void OnCollisionEnter(Collision col)
	{
		if(CollisionEnablingScript.CollisionEnabled)
		{
			if(col.gameObject.tag == "PlayerCollider" || col.gameObject.tag == "Player")
			{
				CollisionEnablingScript.CollisionEnabled = false;
				GamePlayController.Chances--;
				Handheld.Vibrate();
			}
		}
	}
}
