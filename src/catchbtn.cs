/*
 * Button handler that catches the lionAi L when L is within 10 units and catchable, as lionAi's
 * own catch does: it bumps both of L's counters, flags isDestroyed, destroys lionref and activates
 * the stars.
 */
using UnityEngine;

public class catchbtn : MonoBehaviour {
	public lionAi L;
	public bool caught;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	
	}

	public void butn(){
		Debug.Log("KAAABBOOOM");

			if(L.distance < 10 && L.canCatch){
				GameObject.Find ("catch").GetComponent<UnityEngine.UI.Image> ().enabled = true;
				print("destroy");
				Debug.Log("KAAABBOOOM");
				L.isDestroyed = true;
				GetComponent<AudioSource>().Play();
 				GameObject.Find ("catch").GetComponent<UnityEngine.UI.Image> ().enabled = false;
				L.aCount.animalCount++;
				L.aCount2.animalCount2++;

				// Removes only this component; caught and the lines after it still run in this
				// call.
				Destroy(this);
				caught = true;
				Destroy(L.lionref);
				L.stars.GetComponent<ActiveDeactiveScript>().activate();
			}
	}
}
