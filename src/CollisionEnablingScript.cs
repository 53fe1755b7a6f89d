using UnityEngine;

/// <summary>
/// Gives about three seconds of grace after a hit so one crash costs only one chance.
/// </summary>
public class CollisionEnablingScript : MonoBehaviour {
	public static bool CollisionEnabled;
	float time;
	// Use this for initialization
	void Start () 
	{
		CollisionEnabled = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!CollisionEnabled)
		{
			if(time<3)
			{
				time+=Time.deltaTime;
			}
			else
			{
				CollisionEnabled = true;
				time = 0;
			}
		}
	}
}
