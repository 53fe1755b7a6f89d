/*
 * Spins this object about one chosen local axis by speed degrees every frame, so the turning rate
 * depends on the frame rate.
 */
using UnityEngine;

public class RotorsRotate : MonoBehaviour 
{
	public float speed;
	public enum RotateAround { Around_X, Around_Y, Around_Z}
	public RotateAround Around;

	// Update is called once per frame
	void Update () 
	{
		switch (Around) 
		{
		case RotateAround.Around_X: transform.Rotate(speed, 0, 0);
			break;
		case RotateAround.Around_Y: transform.Rotate(0, speed, 0);
			break;
		case RotateAround.Around_Z: transform.Rotate(0, 0, speed);
			break;
		}
			
	}
}
