/*
 * Respawns after each zebraAi catch: isDestroyed triggers one SheepPrefab clone at this transform,
 * parented here, and is then cleared.
 */
using UnityEngine;

public class instantiateZebra : MonoBehaviour {

	public GameObject SheepPrefab;

	public zebraAi sheep;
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
						// Shrinks only by the delta of spawn frames, so reaching zero for the
						// stars takes many spawns at normal frame rates.
						timecount -= Time.deltaTime; 
						if(timecount <= 0){
						sheep.stars.SetActive(false);	
						}
				}
	}
}
