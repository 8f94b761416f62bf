using UnityEngine;

public class GameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // Game over comes 2 s after a Car Collider enters; every entry schedules another call.
        if(other.gameObject.tag == "Car Collider")
        {
            Invoke("GameOver2", 2);
        }
    }

    void GameOver2()
    {
        GameManager.GameOver = true;
    }
}
