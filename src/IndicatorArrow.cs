using UnityEngine;

public class IndicatorArrow : MonoBehaviour 
{
	public GameObject Target;
	// Use this for initialization
	void Start () 
	{
		Target = GameObject.Find("ParkingSign");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Needs an object named ParkingSign in the scene; the arrow points at it every frame.
		transform.LookAt(Target.transform.position);
	}
}
