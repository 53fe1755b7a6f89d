/*
 * Dims ambient light to 0.3 and turns fog on when the scene starts.
 */
using UnityEngine;

public class GameAppearanceOveride : MonoBehaviour 
{
	public Material SkyBox;

	// Use this for initialization
	void Start () 
	{
		
		RenderSettings.ambientIntensity = 0.3f;
		RenderSettings.fog = true;
	}
}
