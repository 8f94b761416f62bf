using UnityEngine;

public class SheepDisable : MonoBehaviour
{
    public GameObject[] sheeps;
    private int totalSheeps;
    // Use this for initialization
    void Start ()
    {
        totalSheeps = PlayerPrefs.GetInt("TotalSheeps");
    }


    // Update is called once per frame
    void Update ()
    {
	    // sheeps needs at least as many entries as the stored TotalSheeps. They are re-activated
	    // every frame.
	    for(int i=0; i < PlayerPrefs.GetInt("TotalSheeps"); i++)
        {
            sheeps[i].SetActive(true);
        }
	}

}
