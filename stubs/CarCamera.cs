// Stand-in for the car-camera library's two components that the level switches on; the library is not here.
using UnityEngine;

/// <summary>
/// Keeps the camera behind the car and looking at it each frame.
/// </summary>
public class RCCCarCamera : MonoBehaviour
{
	public Transform playerCar;

	void Update ()
	{
		if (playerCar)
		{
			transform.position = playerCar.position + playerCar.rotation * new Vector3 (0, 2, -6);
			transform.LookAt (playerCar);
		}
	}
}

public class RCCCamManager : MonoBehaviour { }
