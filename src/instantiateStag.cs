using UnityEngine;

/// <summary>
/// Respawns a stag prefab each time the watched StagAi reports isDestroyed.
/// </summary>
public class instantiateStag : MonoBehaviour {

	public GameObject SheepPrefab;

	public StagAi sheep;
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
						// Reset so only one copy spawns per catch.
						sheep.isDestroyed = false;
						// The countdown is kept but never used to hide stars in this spawner.
						timecount -= Time.deltaTime; 
				}
	}
}
