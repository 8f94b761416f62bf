/*
 * Moves a camera object along a NavMeshAgent path toward pointGO. Movement starts two seconds
 * after Start, and the camera optionally keeps facing a sheep passed in through LookingAt. After
 * arriving it hands control back to the Dog's SearchCoint and destroys itself.
 */
using UnityEngine;

public class AnimateCamera : MonoBehaviour {
    NavMeshAgent navMesh;
    public GameObject pointGO;
    GameObject sheeplook;
    bool moving;
	// Use this for initialization
	void Start () {
        navMesh = this.gameObject.GetComponent<NavMeshAgent>();
        Invoke("StartMoving", 2);
        moving = false;	
	}
	
	// Update is called once per frame
	void Update () {
        Debug.Log(GameObject.Find(""));
        if (moving)
        {
            navMesh.SetDestination(pointGO.transform.position);
            if (sheeplook != null)
            {
                transform.LookAt(sheeplook.transform.position);
            }
            // Arrival means less than one unit of path is left; the handback and teardown run
            // seven seconds after that.
            if (navMesh.remainingDistance < 1.0f)
            {
                Invoke("DestroyIns", 7);
            }
        }
	}

    void DestroyIns()
    {
        GameObject.Find("Dog").GetComponent<SearchCoint>().RestoreCamera();
        Destroy(this.gameObject);
    }

    public void LookingAt(GameObject Sheep)
    {
        sheeplook = Sheep;
    }

    void StartMoving()
    {
        moving = true;
    }
}
