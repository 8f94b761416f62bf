using UnityEngine;

public class GameOverTruck : MonoBehaviour {


    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}


    void OnCollisionEnter(Collision other)
    {
        // Touching Terrain sets game over at once, with no delay.
        if (other.gameObject.tag == "Terrain")
        {
            Debug.Log(other.gameObject.tag);
            GameManager.GameOver = true;
        }
    }
}
