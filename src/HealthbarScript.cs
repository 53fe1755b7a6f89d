using UnityEngine;

/// <summary>
/// Expects at least six hearts; heart i shows while Chances is above i, e.g. 4 chances shows hearts
/// 0 to 3.
/// </summary>
public class HealthbarScript : MonoBehaviour {
	public GameObject[] Hearts;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		for (int i = 0; i < 6; i++) 
		{
			Hearts [i].SetActive (i < GamePlayController.Chances);
		}

	}
}
