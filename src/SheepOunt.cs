/*
 * Watches sheep leaving and entering the pen trigger on this object. A sheep leaving starts a
 * 60-second TimerClass countdown, and a sheep coming back is rewarded. Sheeps holds the
 * Sheep-tagged objects found at start, and nextSheep indexes the current one. Each reward advances
 * nextSheep, wrapping to 0 after the last, and ChangeCourse sends the new one walking out. If the
 * countdown drops below zero on an active timer, Update makes the current sheep run off and lowers
 * the display's total. Each reward adds one to SheepCountDisplay.sheepCount and 10 to the stored
 * Credits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SheepOunt : MonoBehaviour
{
    public GameObject textDisplay;
    public int counter;
    private GameObject[] Sheeps;
    private int counterSheep;
    private int nextSheep;
    private bool oneTime;
    public TimerClass timer;
    public GameObject timerObject;
    public GameObject canvasSheep;
    private bool OneTimeSheepCall;
    public GameObject sheepCountDisplay;
    public GameObject textSheep;
    private bool sheepLimit;
    private GameObject sheepTouch;
    private int counter2;
    public Material[] sheepOut;
    // Use this for initialization
    void Start()
    {
        textDisplay.SetActive(false);
        counter = 0;
        nextSheep = 0;
        oneTime = true;
        textSheep.SetActive(false);
        Sheeps = GameObject.FindGameObjectsWithTag("Sheep");
        // counterSheep is the index of the last sheep, so nextSheep wraps after it.
        counterSheep = GameObject.FindGameObjectsWithTag("Sheep").Length - 1;
        timerObject.SetActive(false);
        OneTimeSheepCall = true;
        counter2 = 0;

    }


    void Update()
    {
        if (timer.isActiveAndEnabled && timer.timer < 0)
        {
            sheepCountDisplay.GetComponent<SheepCountDisplay>().totalSheeps--;
            // nextSheep may pass the last index here, so the next line guards it.
            Sheeps[nextSheep].GetComponent<SheepAInew>().RunOutSide();
            nextSheep++;

            if (nextSheep < Sheeps.Length)
            {
                Sheeps[nextSheep].GetComponent<SheepAInew>().startWalk = false;
            }
            textDisplay.SetActive(false);
        }
    }

    void SheepObject()
    {
        // This requires an object tagged CameraIns that carries AnimateCamera.
        GameObject.FindGameObjectWithTag("CameraIns").GetComponent<AnimateCamera>().LookingAt(Sheeps[nextSheep]);
    }

    public void ChangeCourse()
    {
        Sheeps[nextSheep].GetComponent<SheepAInew>().startWalk = false;

        // OneTimeSheepCall is set only in Start, so the camera turns to a sheep at most once.
        if (OneTimeSheepCall)
        {
            Invoke("SheepObject", 1f);
            OneTimeSheepCall = false;
        }
    }

    void Wait()
    {
        // Three seconds after the exit, oneTime2 is armed and moveInside cleared, which ends the
        // sheep's flee handling in its LateUpdate.
        sheepTouch.GetComponent<SheepAInew>().oneTime2 = true;
        sheepTouch.GetComponent<SheepAInew>().moveInside = false;
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Sheep")
        {
            timerObject.SetActive(true);
            // sheepTouch is the sheep that left, while the out material goes on Sheeps[nextSheep].
            sheepTouch = other.gameObject;
            textDisplay.SetActive(true);
            textDisplay.GetComponent<Animator>().SetBool("ShowText", true);
            timerObject.SetActive(true);
            timer.enabled = true;
            timer.timerStarted = true;
            timer.timer = 60;
            Sheeps[nextSheep].GetComponentInChildren<Renderer>().material = sheepOut[1];
            Invoke("Wait", 3f);
            // counter counts exits, and oneTime lets the next entry award just once.
            oneTime = true;
            counter++;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("TriggerEnter" + other.gameObject.name);
        // Any collider entering stops and hides the countdown, sheep or not.
        timer.timerStarted = false;
        timer.enabled = false;
        timerObject.SetActive(false);


        if (other.gameObject.tag == "Sheep")
        {

            Sheeps[nextSheep].GetComponentInChildren<Renderer>().material = sheepOut[0];
            // counter counts the sheep that have left the pen, so a sheep that was in from the
            // start is not awarded.
            if (counter != 0)
            {
                if (oneTime == true)
                {
                    // With 3 sheep, counterSheep is 2, so nextSheep goes 0, 1, 2 and then back to
                    // 0.
                    if (nextSheep < counterSheep)
                    {
                        nextSheep++;
                        ChangeCourse();
                    }

                    else
                    {
                        nextSheep = 0;
                    }
                    textSheep.SetActive(true);
                    Invoke("ActiveFalse", 3f);
                    SheepCountDisplay.sheepCount++;
                    PlayerPrefs.SetInt("Credits", PlayerPrefs.GetInt("Credits") + 10);
                    oneTime = false;
                }
                // Clearing dropSheep ends the sheep's repeating CheckDistance loop.
                other.gameObject.GetComponent<SheepAInew>().dropSheep = false;
                textDisplay.SetActive(false);
            }
        }
    }

    void ActiveFalse()
    {
        textSheep.SetActive(false);
    }
}
