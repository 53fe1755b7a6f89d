using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the parking dial from 0 to exactly 1 over about two seconds while it shows; GamePlayController
/// completes the level when angle reaches 1.
/// </summary>
public class RadialSlider : MonoBehaviour 
{
	public static float angle;

	// Use this for initialization
	void Start () 
	{
		angle = 0;
	}

	// Update is called once per frame
	void Update () 
	{
		angle = Mathf.Min (angle + Time.deltaTime / 2f, 1);
		GetComponent<Image> ().fillAmount = angle;
	}
}
