/*
 * On collision, hides the mesh, swaps the trail particles for the splash particles and destroys
 * the object two seconds later.
 */
using UnityEngine;

public class FxSplash : MonoBehaviour {

    Rigidbody rb;

    public ParticleSystem Ps_Splash;
    public ParticleSystem Ps_Trail;
    MeshRenderer mh;
    
	// Use this for initialization
	void Start () {
        rb = GetComponent<Rigidbody>();
        mh = GetComponent<MeshRenderer>();
	}
	
    void OnCollisionEnter(Collision collision)
    {   
        mh.enabled = false;
        Ps_Trail.Stop();
        Ps_Splash.Play();
        // The delay gives the splash time to play before the object is destroyed.
        Invoke("DestroyFx", 2);
      
    }

    void DestroyFx()
    {
        Destroy(gameObject);       
    }
}
