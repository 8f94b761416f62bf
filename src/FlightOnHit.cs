/*
 * Holds hit sounds, collision tags, a terrain flag and a damage amount; its collision handler
 * takes no action.
 */
using UnityEngine;

public class FlightOnHit : MonoBehaviour {
    public AudioClip[] SoundOnHit;
    public string[] Tag = new string[]{"Scene"};
    [HideInInspector] public bool terrainHitDestroy;
    public int Damage = 100;
    // Use this for initialization
    void Start () {

    }
	
	void OnCollisionEnter (Collision collision) {
    }
}
