/*
 * Finds the respawned elephant clone on its first Update and takes one off each scene counter,
 * then on each catch of that elephant plays the door2 animation and spawns another SheepPrefab
 * here.
 */
using UnityEngine;

public class instantiatenewElephant : MonoBehaviour {
	public GameObject SheepPrefab;

	public ElephantAi sheep;
	public counter aCount;
	public counter2 aCount2;
	public GameObject door;


	public float timecount = 2;
	public bool sheepFound = true;


	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Resolves the counters by scene object name before any Update runs.
	/// </summary>
	void Awake(){
		aCount = GameObject.Find("Count").GetComponent<counter>();
		aCount2 = GameObject.Find("Count2").GetComponent<counter2>();
	}
	
	// Update is called once per frame
	void Update () {
		if(sheepFound){
			// A GameObject named ELEPHANT (2)(Clone) must exist on the first frame; sheepFound
			// makes this lookup and the counter decrements happen once.
			sheep = GameObject.Find("ELEPHANT (2)(Clone)").GetComponent<ElephantAi>();
			sheepFound = false;
			aCount.animalCount--;
			aCount2.animalCount2--;
		}

	
	if(sheep.isDestroyed){
						Debug.Log("lion");
						door.GetComponent<Animation>().Play("door2");
						GameObject enemy = (GameObject)Instantiate (SheepPrefab, transform.position, transform.rotation);
      
						enemy.transform.parent = this.transform;
						sheep.isDestroyed = false;
						// timecount falls only on spawn frames, so the stars hide after spawn
						// deltas total 2 s.
						timecount -= Time.deltaTime; 
						if(timecount <= 0){
						sheep.stars.SetActive(false);	
						}
				}

	}
}
