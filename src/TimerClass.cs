/*
 * Counts timer down by Time.deltaTime and shows it as minutes and seconds on this object's Text.
 * At zero it hides MM, freezes the game with Time.timeScale 0, mutes all audio and shows GOM. It
 * then deactivates its own object and records GameOver in PlayerPrefs once. SheepOunt sets timer
 * to 60 and enables this component when a sheep leaves the pen.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerClass : MonoBehaviour
{
    public float timer;
    public bool timerStarted;
    public bool sheepInside;
    private string niceTime;
    private Color textColor;
    public GameObject GOM, MM;
    private bool once;
    public bool sound = true;
    // Use this for initialization
    void Start()
    {
        
        sheepInside = false;
        timerStarted = false;
        sound = true;
        once = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(timer < 50)
        {
            gameObject.GetComponent<Text>().color = new Color(199, 0, 0);
        }
        if (timer > 0)
        {
            // The text is built before the decrement. For example, a timer of 75.4 gives 1 minute
            // and 15 seconds, shown as 1:15.
            int minutes = Mathf.FloorToInt(timer / 60);
            int seconds = Mathf.FloorToInt(timer - minutes * 60);
            timer -= Time.deltaTime;
            niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);
            gameObject.GetComponent<Text>().text = niceTime;
        }

        else
        {
            MM.SetActive(false);
            Time.timeScale = 0;
            sound = false;
            if (!sound)
            {
                AudioListener.volume = 0;
            }
            GOM.SetActive(true);
            gameObject.SetActive(false);
            if (once)
            {
                PlayerPrefs.SetInt("GameOver", 1);
                once = false;
            }
        }

        if (timer <= 0)
        {
            Debug.Log("GameOver");
            timerStarted = false;
            MM.SetActive(false);
        }
    }
}
