/*
 * Moves this object to the nearest entry of safePoints, taking that point's position and rotation,
 * when O is pressed or ResetCar is called.
 */
using UnityEngine;

public class carReset : MonoBehaviour {

	public Transform[] safePoints;
	Transform closestTransform;
	public PauseMenuManager pp;
	public LevelClear ll;

	// Use this for initialization
	void Start () {
	
	}

	private void Awake(){
	
	}
	#region Update
    private void Update(){
       if(Input.GetKeyDown(KeyCode.O)) {
       	ResetCar();
       }
    }
    #endregion

    #region Main Functions
    //resets car at the closest safe point to the player.
    public void ResetCar(){
       // Huge starting distance so a real first point replaces it; ties keep the earlier point,
       // and with an empty safePoints no point is ever chosen.
       float dist = 1e10f;
       Vector3 carPos = transform.position;
       foreach(Transform t in safePoints){
       	float distance = Vector3.Distance(carPos, t.position);
       	if(distance<dist){
       		dist = distance;
       		closestTransform = t;
       	}
       }
       transform.position = closestTransform.position;
       transform.rotation = closestTransform.rotation;

    }
    #endregion
}
