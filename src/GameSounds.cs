/*
 * Plays the bark clip through this object's AudioSource at most once every 0.95 seconds. Barking
 * clears the flag, and BarkNow restores it through Invoke.
 */
using UnityEngine;

public class GameSounds : MonoBehaviour {
    
    public AudioClip bark;
    bool barkingSound;

	// Use this for initialization
	void Start () {
        barkingSound = true;
    }
	
	// Update is called once per frame
	void Update () {
        
	}

    void BarkNow()
    {
        barkingSound = true;
    }

    public void Barking()
    {
        if (barkingSound == true)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(bark, 1);
            Invoke("BarkNow", .95f);
            barkingSound = false;
        }
    }


}
