/*
 * Draws five immediate-mode buttons, each of which only sets its own PlayerPrefs flag to 1 when
 * clicked.
 */
using UnityEngine;

public class DisplayAdsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        // Each Rect is a fraction of the screen, so every button is 20% of the width and height.
        // On a 1000×500 screen, the Pause button spans x 500–700 and y 0–100.
        if (GUI.Button(new Rect(0, 0, Screen.width * .2f, Screen.height * .2f), "Load"))
        {
            PlayerPrefs.SetInt("Load", 1);
        }
        if (GUI.Button(new Rect(Screen.width * .5f, 0, Screen.width * .2f, Screen.height * .2f), "Pause"))
        {
            PlayerPrefs.SetInt("Pause", 1);
        }
        if (GUI.Button(new Rect(0, Screen.height * .4f, Screen.width * .2f, Screen.height * .2f), "Game Over"))
        {
            PlayerPrefs.SetInt("GameOver", 1);
        }
        if (GUI.Button(new Rect(Screen.width * .5f, Screen.height * .4f, Screen.width * .2f, Screen.height * .2f), "Level Clear"))
        {
            PlayerPrefs.SetInt("LevelClear", 1);
        }
        if (GUI.Button(new Rect(0, Screen.height * .8f, Screen.width * .2f, Screen.height * .2f), "Reward Video"))
        {
            PlayerPrefs.SetInt("RewardVideo", 1);
        }
    }
}
