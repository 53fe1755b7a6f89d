/*
 * Switches the level UI between playing, paused, game over and level complete by changing which
 * panels are active and setting static flags that other scripts poll. Game over and level complete
 * are both started by outside calls. Completing the level sets IsSuccess, which cancels a
 * game-over dialog that is still waiting. Level progress is kept in PlayerPrefs under level and
 * UnlockedLevel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CanvasController : MonoBehaviour {
	public GameObject pauseMenu;
	public GameObject GameOverDialogue;
	public GameObject LevelCompleteDialogue;
	public GameObject GamePlayGraphics;
	public GameObject pause_btn;

	/// <summary>
	/// Other scripts read this to decide whether gameplay and captions run.
	/// </summary>
	public static bool GamePlayEnabled;
	public static bool isPaused = false;

	bool IsSuccess;
	public int CurrentLevel;

	// Use this for initialization
	void Start () 
	{
		GamePlayGraphics.SetActive (true);
		IsSuccess = false;
		GamePlayEnabled = true;
		isPaused = false;
		pauseMenu.SetActive (false);
		GameOverDialogue.SetActive (false);
		LevelCompleteDialogue.SetActive (false);
		Time.timeScale = 1;

		CurrentLevel = PlayerPrefs.GetInt ("level");
		print ("start 2");
	}

	void Update()
	{
		// Escape only opens the pause menu and never resumes the game.
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			if(!isPaused)
				OnPause ();
		}
	}

	// Called when game is over and player is dead
	public void OnGameOver()
	{
		GamePlayEnabled = false;
		PlayerPrefs.Save ();
		StartCoroutine (GameOver ());
	}

	IEnumerator GameOver()
	{
        if (!IsSuccess)
		{
            AdsManager.Instance.ShowUnityAdd ();
            pause_btn.SetActive (false);
			// IsSuccess is checked again after the wait, so completing the level within these
			// three seconds stops the game-over dialog from appearing.
			yield return new WaitForSeconds (3f);
			if (IsSuccess)
				yield break;
            GamePlayGraphics.SetActive (false);
			GameOverDialogue.SetActive (true);
		}
	}
		
	public void OnPause()
	{
		AdsManager.Instance.ShowUnityAdd ();
		print ("pause");
		isPaused = true;
		pause_btn.SetActive (false);
		GamePlayGraphics.SetActive (false);
		pauseMenu.SetActive (true);
		GamePlayEnabled = false;
	}

	public void OnResume()
	{
		pause_btn.SetActive (true);
		isPaused = false;
		Time.timeScale = 1;
		pauseMenu.SetActive (false);
		GamePlayGraphics.SetActive (true);
		GamePlayEnabled = true;
	}

	public void OnRetry()
	{
		Application.LoadLevel (Application.loadedLevel);
	}

	public void OnMainMenu()
	{
		print ("mainmenu");
		Application.LoadLevel (0);
	}
		
	public void OnLevelChange()
	{
		// Levels stop at 20, so from level 20 this button returns to scene 0 instead of advancing.
		if (CurrentLevel < 20) 
		{
			CurrentLevel++;
			PlayerPrefs.SetInt ("level", CurrentLevel);
			PlayerPrefs.Save();
			// Reloads the same scene, and the new level number stored in PlayerPrefs decides which
			// level object is shown.
			Application.LoadLevel (Application.loadedLevel);
		} 
		else 
		{
			Application.LoadLevel (0);
		}
	}

	public void OnLevelComplete()
	{
        
		AdsManager.Instance.ShowInterstitial ();
		print ("complete");
		GamePlayEnabled = false;
		PlayerPrefs.Save ();
		// The next level is unlocked only if that raises the stored value and the stored value is
		// below 20; for example, finishing level 5 with 3 unlocked stores 6.
		if (PlayerPrefs.GetInt ("UnlockedLevel") < CurrentLevel + 1 && PlayerPrefs.GetInt ("UnlockedLevel") < 20) 
		{
			PlayerPrefs.SetInt ("UnlockedLevel", CurrentLevel + 1);
			PlayerPrefs.Save ();
		}
		IsSuccess = true;
		StartCoroutine (ShowSuccessDialog ());
	}

	IEnumerator ShowSuccessDialog()
	{
		yield return new WaitForSeconds (1f);
		GamePlayEnabled = false;
		pause_btn.SetActive (false);
		GamePlayGraphics.SetActive (false);
		LevelCompleteDialogue.SetActive (true);
	}

}
