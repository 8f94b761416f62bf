/*
 * Gives the object's Rigidbody a one-time push and spin at start, optionally randomised within the
 * configured magnitudes.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class AddForce : MonoBehaviour {
    public Vector3 Force;
    public bool RandomForce;
    public Vector3 TurqueForce;
    public bool RandomTurque;


    // Use this for initialization
    void Start () {
        if(!GetComponent<Rigidbody>()) return;
        // Random mode treats each configured component as a bound: a Force.x of 5 yields a value
        // between -5 and 5.
        if (RandomForce) Force = new Vector3(Random.Range(-Force.x, Force.x), Random.Range(-Force.y, Force.y), Random.Range(-Force.z, Force.z));
        GetComponent<Rigidbody>().AddForce(Force);
        if (RandomTurque) TurqueForce = new Vector3(Random.Range(-TurqueForce.x, TurqueForce.x), Random.Range(-TurqueForce.y, TurqueForce.y), Random.Range(-TurqueForce.z, TurqueForce.z));
        GetComponent<Rigidbody>().AddTorque(TurqueForce);
    }
}
