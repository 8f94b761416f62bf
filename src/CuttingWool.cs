/*
 * Runs the wool-shearing minigame. While a tracked touch stays over a collider tagged Sheep, the
 * progress bar fills and the butcher animator plays cutting. Once the bar passes 0.95, it calls
 * RestartAgain on the CheckPoint object's FinishPoint. Only one finger owns the cut at a time,
 * held in fingerId, where -1 means no finger. CutWool and StopCutting set the same cutting flag
 * from outside, and the static colliderTag holds the tag of the last raycast hit.
 */
using UnityEngine;
using UnityEngine.UI;

public class CuttingWool : MonoBehaviour {

    bool cutting;
    public GameObject bar;
    float cuttingBar;
    public GameObject butcher;
    public Camera cam;
    public GameObject woolParticles;
    public GameObject emissionPoint;
    int fingerId;
    public static string colliderTag;
    public GameObject hand;

	// Use this for initialization
	void Start () {
        cutting = false;
        cuttingBar = 0;
        fingerId = -1;
	}
	
	// Update is called once per frame
	void Update () {
        if (cutting == true)
        {
            // Eases toward 1 instead of adding at a fixed rate, so each frame closes about 0.2·dt
            // of the remaining gap. For example, at 60 fps starting from 0, the bar is near 0.0033
            // after one frame. It never quite reaches 1, which is why the finish check uses 0.95.
            cuttingBar = Mathf.Lerp(cuttingBar, 1, Time.smoothDeltaTime * .2f);
            bar.GetComponent<Image>().fillAmount = cuttingBar;
            butcher.GetComponent<Animator>().SetBool("StartCutting", true);
        }
        else
        {
            butcher.GetComponent<Animator>().SetBool("StartCutting", false);
         
        }
       // Nothing latches this check, so RestartAgain runs again on every frame while the bar stays
       // above 0.95.
       if (cuttingBar > .95f)
        {
            GameObject.FindGameObjectWithTag("CheckPoint").GetComponent<FinishPoint>().RestartAgain();
        }
        foreach (Touch t in Input.touches)
        {
            Vector3 touchPoint = cam.ScreenToWorldPoint(t.position);
            RaycastHit hit;
            Physics.Raycast(touchPoint, cam.transform.forward, out hit);
            // When the ray misses, hit.collider is null, so the tag becomes null and counts as not
            // Sheep.
            colliderTag = hit.collider != null ? hit.collider.tag : null;

            if (t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary)
            {
                if (fingerId == -1)
                {
                    if (colliderTag == "Sheep")
                    {
                        fingerId = t.fingerId;
                    }
                }
                if (fingerId == t.fingerId)
                {
                    if(colliderTag == "Sheep")
                    { 
                        cutting = true;
                        Destroy(hand, 4);
                        GameObject part = Instantiate(woolParticles, emissionPoint.transform.position, emissionPoint.transform.rotation) as GameObject;
                        Destroy(part, 2);
                    }
                    if(colliderTag != "Sheep")
                    {
                        fingerId = -1;
                        cutting = false;
                    }
                }
            }
          

            if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
            {
                // Only the owning finger's lift or cancel ends cutting.
                if (fingerId == t.fingerId)
                {
                    fingerId = -1;
                    cutting = false;
                }
            }
        }
    }

    public void CutWool()
    {
        cutting = true;
    }
    public void StopCutting()
    {
        cutting = false;
        butcher.GetComponent<Animator>().SetBool("StartCutting", false);
    }
}
