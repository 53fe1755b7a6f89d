/*
 * Opens the gate when a player-tagged collider enters this trigger and closes it when one leaves,
 * playing the attached sound half a second after each change.
 */
using UnityEngine;

public class BarrierScript : MonoBehaviour 
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		// Contains matches any tag holding Player, such as PlayerCollider.
		if((col.gameObject.tag).Contains("Player") && !GetComponent<Animator>().GetBool("OpenGate"))
		{
			GetComponent<Animator>().SetBool("OpenGate", true);
			GetComponent<AudioSource>().PlayDelayed(0.5f);
		}
	}

	void OnTriggerExit(Collider col2)
	{
		if((col2.gameObject.tag).Contains("Player") && GetComponent<Animator>().GetBool("OpenGate"))
		{
			GetComponent<Animator>().SetBool("OpenGate", false);
			GetComponent<AudioSource>().PlayDelayed(0.5f);
		}
	}
}
