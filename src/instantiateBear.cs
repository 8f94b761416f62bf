/*
 * Watches the BearAi sheep's isDestroyed flag; each time it is set, clones SheepPrefab at this
 * transform, parents the clone here and resets the flag.
 */
using UnityEngine;

public class instantiateBear : MonoBehaviour {
	public GameObject SheepPrefab;

	public BearAi sheep;
	public float timecount = 2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	if(sheep.isDestroyed){
						Debug.Log("lion");
						GameObject enemy = (GameObject)Instantiate (SheepPrefab, transform.position, transform.rotation);
      
						enemy.transform.parent = this.transform;
						sheep.isDestroyed = false;
						// Decremented only on spawn frames, so hiding the stars needs spawn-frame
						// deltas that add up to 2 s.
						timecount -= Time.deltaTime; 
						if(timecount <= 0){
						sheep.stars.SetActive(false);	
						}
				}
	}
}
