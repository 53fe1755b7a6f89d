/*
 * On start, adds 10 coins per remaining chance to EarnedCoins and shows the total. It then reveals
 * one to three stars half a second apart, playing a sound for each.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StarsAndRewards : MonoBehaviour 
{
	public GameObject[] Stars;
	public Text TotalCoins;
	// Use this for initialization
	void Start () 
	{
		
		for(int i = 0; i < Stars.Length; i++)
		{
			Stars[i].SetActive(false);
		}

		PlayerPrefs.SetInt("EarnedCoins", PlayerPrefs.GetInt("EarnedCoins") + 10 * GamePlayController.Chances);
		PlayerPrefs.Save();
		TotalCoins.text = "" + PlayerPrefs.GetInt("EarnedCoins").ToString();
		StartCoroutine(StartStars());
	}

	IEnumerator StartStars()
	{
		int StarsCount = 0;
		// Each star covers two chances, so 4 chances give 2 stars; any value outside 1 to 6 shows
		// no stars.
		switch(GamePlayController.Chances)
		{
		case 1:
		case 2:	StarsCount = 1;break;
		case 3:
		case 4:	StarsCount = 2;break;
		case 5: 
		case 6: StarsCount = 3;break;
		}

		for(int i = 0; i<StarsCount; i++)
		{
			Stars[i].SetActive(true);
			GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(0.5f);
			
		}
	}
	

}
