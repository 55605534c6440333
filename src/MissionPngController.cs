/*
 * Shows the lock state of fifteen missions, stored in PlayerPrefs as strings under the keys
 * Mission1 to Mission15. Start seeds those keys while the _Level_Png flag is unset. Update then
 * calls CheckMissionStatus every frame, so a value written to those keys shows on the next frame.
 * Each mission has a status image, and missions 2 to 15 also have a Button that is switched on or
 * off with the lock state.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionPngController : MonoBehaviour 
{	public GameObject StatusPng1;
	public GameObject StatusPng2;
	public GameObject StatusPng3;
	public GameObject StatusPng4;
	public GameObject StatusPng5;
	public GameObject StatusPng6;
	public GameObject StatusPng7;
	public GameObject StatusPng8;
	public GameObject StatusPng9;
	public GameObject StatusPng10;
	public GameObject StatusPng11;
	public GameObject StatusPng12;
	public GameObject StatusPng13;
	public GameObject StatusPng14;
	public GameObject StatusPng15;
	/// <summary>
	/// Three sprites shared by all fifteen status images; which one shows depends only on that
	/// mission's stored string.
	/// </summary>
	public Sprite LevelLocked;
	public Sprite levelCompleted;
	public Sprite levelUncompleted;
	/// <summary>
	/// Button holders; MissionN needs a Button component for N from 2 to 15.
	/// </summary>
	public GameObject Mission1;
	public GameObject Mission2;
	public GameObject Mission3;
	public GameObject Mission4;
	public GameObject Mission5;
	public GameObject Mission6;
	public GameObject Mission7;
	public GameObject Mission8;
	public GameObject Mission9;
	public GameObject Mission10;
	public GameObject Mission11;
	public GameObject Mission12;
	public GameObject Mission13;
	public GameObject Mission14;
	public GameObject Mission15;
	
	// Use this for initialization
	void Start () 
	{
		// GetInt returns 0 for a missing key, so this runs only when the flag has never been set;
		// writing 1 here keeps later Starts from resetting progress.
		if(PlayerPrefs.GetInt("_Level_Png") == 0)
		{
			PlayerPrefs.SetInt("_Level_Png", 1);
			// Only mission 1 starts playable; missions 2 to 15 start Locked and change only when
			// their strings are rewritten.
			PlayerPrefs.SetString("Mission1","Unlocked");
			PlayerPrefs.SetString("Mission2", "Locked");
			PlayerPrefs.SetString("Mission3", "Locked");
			PlayerPrefs.SetString("Mission4", "Locked");
			PlayerPrefs.SetString("Mission5", "Locked");
			PlayerPrefs.SetString("Mission6", "Locked");
			PlayerPrefs.SetString("Mission7", "Locked");
			PlayerPrefs.SetString("Mission8", "Locked");
			PlayerPrefs.SetString("Mission9", "Locked");
			PlayerPrefs.SetString("Mission10", "Locked");
			PlayerPrefs.SetString("Mission11", "Locked");
			PlayerPrefs.SetString("Mission12", "Locked");
			PlayerPrefs.SetString("Mission13", "Locked");
			PlayerPrefs.SetString("Mission14", "Locked");
			PlayerPrefs.SetString("Mission15", "Locked");
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Polls PlayerPrefs every frame, up to thirty string reads and fifteen sprite assignments,
		// rather than reacting to a change.
		CheckMissionStatus();
	}
	
	/// <summary>
	/// Each key maps to one of three sprites: "Locked" gives the locked image, "Completed" the
	/// completed image, and any other value, including "Unlocked" or a missing key, the uncompleted
	/// image.
	/// </summary>
	void CheckMissionStatus()
	{
		// Mission 1 gets no Button switching, so its button keeps whatever enabled state the scene
		// gives it.
		if(PlayerPrefs.GetString("Mission1") == "Locked")
		{
			StatusPng1.GetComponent<Image>().sprite = LevelLocked;
		}
		else if(PlayerPrefs.GetString("Mission1") == "Completed")
		{
			StatusPng1.GetComponent<Image>().sprite = levelCompleted;
		}
		else
		{
			StatusPng1.GetComponent<Image>().sprite = levelUncompleted;
		}
		
		if(PlayerPrefs.GetString("Mission2") == "Locked")
		{
			StatusPng2.GetComponent<Image>().sprite = LevelLocked;
			// Locked disables only the Button component; the GameObject stays active and visible.
			Mission2.GetComponent<Button>().enabled = false;
		}
		else if(PlayerPrefs.GetString("Mission2") == "Completed")
		{
			// Completed changes the sprite but leaves the Button's enabled flag as earlier frames
			// set it.
			StatusPng2.GetComponent<Image>().sprite = levelCompleted;
		}
		else
		{
			// Reached for Unlocked and any other string; enables the button so the mission can be
			// picked.
			StatusPng2.GetComponent<Image>().sprite = levelUncompleted;
			Mission2.GetComponent<Button>().enabled = true;
		}

		if(PlayerPrefs.GetString("Mission3") == "Locked")
		{
			StatusPng3.GetComponent<Image>().sprite = LevelLocked;
			Mission3.GetComponent<Button>().enabled = false;
		}
		else if(PlayerPrefs.GetString("Mission3") == "Completed")
		{
			StatusPng3.GetComponent<Image>().sprite = levelCompleted;
		}
		else
		{
			StatusPng3.GetComponent<Image>().sprite = levelUncompleted;
			Mission3.GetComponent<Button>().enabled = true;
		}

		if(PlayerPrefs.GetString("Mission4") == "Locked")
		{
			StatusPng4.GetComponent<Image>().sprite = LevelLocked;
			Mission4.GetComponent<Button>().enabled = false;
		}
		else if(PlayerPrefs.GetString("Mission4") == "Completed")
		{
			StatusPng4.GetComponent<Image>().sprite = levelCompleted;
		}
		else
		{
			StatusPng4.GetComponent<Image>().sprite = levelUncompleted;
			Mission4.GetComponent<Button>().enabled = true;
		}

		if(PlayerPrefs.GetString("Mission5") == "Locked")
		{
			StatusPng5.GetComponent<Image>().sprite = LevelLocked;
			Mission5.GetComponent<Button>().enabled = false;
		}
		else if(PlayerPrefs.GetString("Mission5") == "Completed")
		{
			StatusPng5.GetComponent<Image>().sprite = levelCompleted;
		}
		else
		{
			StatusPng5.GetComponent<Image>().sprite = levelUncompleted;
			Mission5.GetComponent<Button>().enabled = true;
		}
		
		if(PlayerPrefs.GetString("Mission6") == "Locked")
		{
			StatusPng6.GetComponent<Image>().sprite = LevelLocked;
			Mission6.GetComponent<Button>().enabled = false;
		}
		else if(PlayerPrefs.GetString("Mission6") == "Completed")
		{
			StatusPng6.GetComponent<Image>().sprite = levelCompleted;
		}
		else
		{
			StatusPng6.GetComponent<Image>().sprite = levelUncompleted;
			Mission6.GetComponent<Button>().enabled = true;
		}

		if(PlayerPrefs.GetString("Mission7") == "Locked")
		{
			StatusPng7.GetComponent<Image>().sprite = LevelLocked;
			Mission7.GetComponent<Button>().enabled = false;
		}
		else if(PlayerPrefs.GetString("Mission7") == "Completed")
		{
			StatusPng7.GetComponent<Image>().sprite = levelCompleted;
		}
		else
		{
			StatusPng7.GetComponent<Image>().sprite = levelUncompleted;
			Mission7.GetComponent<Button>().enabled = true;
		}

		if(PlayerPrefs.GetString("Mission8") == "Locked")
		{
			StatusPng8.GetComponent<Image>().sprite = LevelLocked;
			Mission8.GetComponent<Button>().enabled = false;
		}
		else if(PlayerPrefs.GetString("Mission8") == "Completed")
		{
			StatusPng8.GetComponent<Image>().sprite = levelCompleted;
		}
		else
		{
			StatusPng8.GetComponent<Image>().sprite = levelUncompleted;
			Mission8.GetComponent<Button>().enabled = true;
		}
		
		if(PlayerPrefs.GetString("Mission9") == "Locked")
		{
			StatusPng9.GetComponent<Image>().sprite = LevelLocked;
			Mission9.GetComponent<Button>().enabled = false;
		}
		else if(PlayerPrefs.GetString("Mission9") == "Completed")
		{
			StatusPng9.GetComponent<Image>().sprite = levelCompleted;
		}
		else
		{
			StatusPng9.GetComponent<Image>().sprite = levelUncompleted;
			Mission9.GetComponent<Button>().enabled = true;
		}

		
		// Missions 10 to 15 repeat the same three-way check, each with its own key, image and
		// button.
		if(PlayerPrefs.GetString("Mission10") == "Locked")
		{
			StatusPng10.GetComponent<Image>().sprite = LevelLocked;
			Mission10.GetComponent<Button>().enabled = false;
		}
		else if(PlayerPrefs.GetString("Mission10") == "Completed")
		{
			StatusPng10.GetComponent<Image>().sprite = levelCompleted;
		}
		else
		{
			StatusPng10.GetComponent<Image>().sprite = levelUncompleted;
			Mission10.GetComponent<Button>().enabled = true;
		}

		
		if(PlayerPrefs.GetString("Mission11") == "Locked")
		{
			StatusPng11.GetComponent<Image>().sprite = LevelLocked;
			Mission11.GetComponent<Button>().enabled = false;
		}
		else if(PlayerPrefs.GetString("Mission11") == "Completed")
		{
			StatusPng11.GetComponent<Image>().sprite = levelCompleted;
		}
		else
		{
			StatusPng11.GetComponent<Image>().sprite = levelUncompleted;
			Mission11.GetComponent<Button>().enabled = true;
		}
		
		if(PlayerPrefs.GetString("Mission12") == "Locked")
		{
			StatusPng12.GetComponent<Image>().sprite = LevelLocked;
			Mission12.GetComponent<Button>().enabled = false;
		}
		else if(PlayerPrefs.GetString("Mission12") == "Completed")
		{
			StatusPng12.GetComponent<Image>().sprite = levelCompleted;
		}
		else
		{
			StatusPng12.GetComponent<Image>().sprite = levelUncompleted;
			Mission12.GetComponent<Button>().enabled = true;
		}

		
		if(PlayerPrefs.GetString("Mission13") == "Locked")
		{
			StatusPng13.GetComponent<Image>().sprite = LevelLocked;
			Mission13.GetComponent<Button>().enabled = false;
		}
		else if(PlayerPrefs.GetString("Mission13") == "Completed")
		{
			StatusPng13.GetComponent<Image>().sprite = levelCompleted;
		}
		else
		{
			StatusPng13.GetComponent<Image>().sprite = levelUncompleted;
			Mission13.GetComponent<Button>().enabled = true;
		}
		
		if(PlayerPrefs.GetString("Mission14") == "Locked")
		{
			StatusPng14.GetComponent<Image>().sprite = LevelLocked;
			Mission14.GetComponent<Button>().enabled = false;
		}
		else if(PlayerPrefs.GetString("Mission14") == "Completed")
		{
			StatusPng14.GetComponent<Image>().sprite = levelCompleted;
		}
		else
		{
			StatusPng14.GetComponent<Image>().sprite = levelUncompleted;
			Mission14.GetComponent<Button>().enabled = true;
		}
		
		// Last mission, same pattern; this class only reads the status strings here and writes
		// PlayerPrefs only in Start.
		if(PlayerPrefs.GetString("Mission15") == "Locked")
		{
			StatusPng15.GetComponent<Image>().sprite = LevelLocked;
			Mission15.GetComponent<Button>().enabled = false;
		}
		else if(PlayerPrefs.GetString("Mission15") == "Completed")
		{
			StatusPng15.GetComponent<Image>().sprite = levelCompleted;
		}
		else
		{
			StatusPng15.GetComponent<Image>().sprite = levelUncompleted;
			Mission15.GetComponent<Button>().enabled = true;
		}
	}
}
