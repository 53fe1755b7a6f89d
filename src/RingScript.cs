/*
 * Marks one ring in an ordered course. Only the ring numbered one past TargetsReached can be
 * collected, and that ring uses the NextRing material. Rings up to eight ahead of progress are
 * shown. Collecting a ring raises the shared count, asks for the ding sound and adds to
 * EarnedItems.
 */
using UnityEngine;

public class RingScript : MonoBehaviour 
{
	public int SerialNumber;
	public bool IsInverted;
	bool isReached;

	Material NormalRing;
	Material CurrentRing;
	public Camera MainCamera;
	public GUIStyle Label;
	Font Myfont;

	// Use this for initialization
	void Start () 
	{
		NormalRing  = Resources.Load("Materials/RingNormal") as Material;
		CurrentRing = Resources.Load("Materials/NextRing") as Material;
	}

	// Update is called once per frame
	void Update () {
	
		if(IsInverted && GamePlayController.RequiredTargets>0)
		{
			// Reverses the numbering once the targets are known; with 10 targets, ring 1 becomes
			// 10 and ring 10 becomes 1.
			SerialNumber = GamePlayController.RequiredTargets - SerialNumber + 1;
			IsInverted = false;
		}
		if((SerialNumber <= GamePlayController.TargetsReached + 8) && !isReached)
		{	
			GetComponent<Renderer>().enabled = true;
		}
		else
		{	
			GetComponent<Renderer>().enabled = false;
		}

		if(SerialNumber == GamePlayController.TargetsReached + 1)
		{
			GetComponent<Renderer>().material = CurrentRing;
		}
		else
		{
			GetComponent<Renderer>().material = NormalRing;
		}
	}

	 public void OnTriggerEnter(Collider col)
	 {
		if((col.gameObject.tag).Contains("PlayerCollider")  && !isReached && (SerialNumber == GamePlayController.TargetsReached+1 ))
		{
			isReached = true;
			PlayDingSound.PlayingDing = true;
			GamePlayController.TargetsReached++;
			PlayerPrefs.SetInt ("EarnedItems", PlayerPrefs.GetInt ("EarnedItems", 0) + 1);
            gameObject.SetActive (false);
		}
	}
}
