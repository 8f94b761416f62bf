using UnityEngine;
using UnityEngine.UI;

public class zebraexclusive : MonoBehaviour {
    
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Hides the catch icon when the car leaves this trigger; zebraAi has no exit handler of its
    /// own.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Car Collider")
        {
            Debug.Log("exit collder");
            GameObject.Find("catch").GetComponent<Image>().enabled = false;

        }

    }
}
