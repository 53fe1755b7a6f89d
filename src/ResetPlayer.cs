/*
 * Stores the respawn point set by checkpoints. Once a point exists, it shows the Save Me button,
 * which moves the player back to that point facing the LookAt target.
 */
using UnityEngine;

public class ResetPlayer : MonoBehaviour {

	public Transform ResetPoint;
	public Transform LookAt;
	public GameObject Player;
	public Rigidbody rb;

	public GameObject SaveMeBtn;

	// Use this for initialization
	void Start () 
	{
		rb = Player.GetComponent<Rigidbody>();
		SaveMeBtn.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (ResetPoint) 
		{	
			SaveMeBtn.SetActive (true);
		}
	}

	public void ResetPlayerNow()
	{
		rb.isKinematic = true;

		Player.transform.position = ResetPoint.position;
		Player.transform.LookAt (LookAt);
		rb.isKinematic = false;
	}
}
