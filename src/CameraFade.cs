/*
 * Draws an opaque black texture over the whole screen, holds it for one second, then fades it to
 * transparent over roughly half a second.
 */
using UnityEngine;
using System.Collections;

public class CameraFade : MonoBehaviour 
{
	public Texture2D BG_Black;
	Color guiColor;

	// Use this for initialization
	void Start () 
	{
		guiColor = Color.black;
		guiColor.a = 1;
		StartCoroutine (Fade ());
	}
		
	void OnGUI() 
	{
		GUI.color = guiColor;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BG_Black);
	}

	IEnumerator Fade()
	{
		yield return new WaitForSeconds (1);
		do
		{
			guiColor.a -= Time.deltaTime / 0.5f;
			yield return null;
		}while(guiColor.a > 0);
	}
}
