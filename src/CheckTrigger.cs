using UnityEngine;

public class CheckTrigger : MonoBehaviour {
    

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Touching Terrain sets the stop flag; any other contact clears it.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag != "Terrain")
        {
            HorseController.stoppingPlayer = false;
        }
        else
        {
            HorseController.stoppingPlayer = true;
        }
    }
}
