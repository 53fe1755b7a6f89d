using UnityEngine;

public class PlayDingSound : MonoBehaviour 
{
	public AudioSource AudSrc;
	public static bool PlayingDing;
	// Use this for initialization
	void Start () 
	{
		AudSrc = GetComponent<AudioSource>();
		PlayingDing = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Static flag lets RingScript ask for the sound without a reference; it is cleared after
		// one play.
		if(PlayingDing)
		{
			PlayDingOnce();
			PlayingDing = false;
		}
	}

	public void PlayDingOnce()
	{
		AudSrc.Play();
	}
}
