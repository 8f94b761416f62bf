/*
 * Update loads level-6 once trigger entries have set both flags, from a Sheep-tagged and then a
 * Player-tagged collider.
 */
using UnityEngine;

public class loadlevel6 : MonoBehaviour {
	bool isSheepPresent;
	bool isDogPresent;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (isSheepPresent == true && isDogPresent == true)
			Application.LoadLevel ("level-6");
	}

	void OnTriggerEnter (Collider other)
	{
		Debug.Log ("Inside OnTrigger");
			if(other.gameObject.tag == "Player")
			{	
				Debug.Log ("dog detected");
				isDogPresent = true;
		}
		else if (other.gameObject.tag == "Sheep")
		{
			Debug.Log ("sheep detected");
			isSheepPresent = true;
			// Clears the dog flag, so the Player must enter after a sheep.
			isDogPresent = false;

		}

	}

}
