using UnityEngine;

public class HideMinimap : MonoBehaviour {
    public GameObject miniMap;


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Rechecked every frame, so the minimap returns once play resumes.
        if(GameManager.GameOver == false && GameManager.LevelCleared == false && GameManager.GamePaused == false)
        {
            miniMap.SetActive(true);
        }
        else
        {
            miniMap.SetActive(false);
        }
	}
}
