/*
 * Escape opens the pause menu and toggles pause by setting Time.timeScale to 0 or 1. Menu buttons
 * can restart at the Intro scene or quit.
 */
using UnityEngine;

public class Pause : MonoBehaviour 
{
	private bool paused;
	public GameObject pause;

	void Start () 
	{
		paused = false;
	}


	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			pause.SetActive (true);
			// Escape while paused still toggles, so PauseController hides the menu that was just
			// shown.
			PauseController ();
		}
	}

	public void RestartLevl()
	{
		// timeScale is global and persists across scene loads, so it is reset before Intro is
		// loaded.
		Time.timeScale = 1f;
		paused = false;
		Application.LoadLevel ("Intro");
	}

	public void PauseController()
    {
		if (paused == false) 
		{
			// Pause Game
			Time.timeScale = 0;
			paused = true;
			
			//Show Pause Menu
			pause.SetActive (true);
		}
		else 
		{
			//Resume Game
			Time.timeScale = 1.0f;
			paused = false;
			
			//Hide Pause Menu
			pause.SetActive (false);
		}
	}

	public void QuitLevl()
	{
		Application.Quit();
	}
}
