/*
 * Spawns SheepPrefab as a child of this object each time the lionAi sheep reports isDestroyed,
 * clearing the flag so one catch gives one spawn.
 */
using UnityEngine;

public class instantiate : MonoBehaviour {
	public GameObject SheepPrefab;

	public lionAi sheep;
	public float timecount = 2;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	if(sheep.isDestroyed){

						GameObject enemy = (GameObject)Instantiate (SheepPrefab, transform.position, transform.rotation);
      
						enemy.transform.parent = this.transform;
						sheep.isDestroyed = false;
						// Drops by one frame's delta per spawn only: with 0.02 s frames the stars
						// hide on the hundredth spawn.
						timecount -= Time.deltaTime; 
						if(timecount <= 0){
						sheep.stars.SetActive(false);	
						}
				}
	}
}
