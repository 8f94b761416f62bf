/*
 * Shows collected sheep against the total on this object's Text and sets GameManager.LevelCleared
 * once they match. The static sheepCount is raised by SheepOunt, which also lowers totalSheeps
 * when a sheep runs off.
 */
using UnityEngine;
using UnityEngine.UI; 

public class SheepCountDisplay : MonoBehaviour
{
    public static int sheepCount;
    public int totalSheeps;
    // Use this for initialization
    [HideInInspector]
	void Start ()
    {
        sheepCount = 0;
        totalSheeps = 0;
        totalSheeps = GameObject.FindGameObjectsWithTag("Sheep").Length;
        // The total is stored under TotalSheeps, which SheepDisable reads.
        PlayerPrefs.SetInt("TotalSheeps", totalSheeps);
    }

    // Update is called once per frame
    void Update ()
    {
        this.gameObject.GetComponent<Text>().text = "SHEEPS: " + sheepCount.ToString() + "/" + totalSheeps.ToString();

        // A total of zero, whether at start or after sheep run off, clears the level at once.
        if (totalSheeps != 0)
        {
            if (sheepCount == totalSheeps)
            {
                GameManager.LevelCleared = true;
            }
        }

        else
        {
            PlayerPrefs.SetInt("TotalSheeps", totalSheeps);
            GameManager.LevelCleared = true;
        }
    }
}
