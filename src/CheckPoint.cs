/*
 * When the player enters, makes this transform the respawn point in the canvas's ResetPlayer and
 * picks which way the player will face.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour 
{
	public GameObject MainCanvas;
	public Transform LookAt1;
	public Transform LookAt2;
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			MainCanvas.GetComponent<ResetPlayer>().ResetPoint = transform;
			// Levels 3 and below face LookAt1, and later levels face LookAt2.
			if (PlayerPrefs.GetInt("level") <= 3) 
			{
				MainCanvas.GetComponent<ResetPlayer> ().LookAt = LookAt1;
			} 
			else 
			{
				MainCanvas.GetComponent<ResetPlayer> ().LookAt = LookAt2;
			}
		}
	}
}
