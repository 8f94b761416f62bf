/*
 * Steps an animator through bools named 1, 2 and 3, one every 10 seconds, then clears its own
 * flags and starts over. The animator's bools stay set, because only the local flags are reset.
 */
using UnityEngine;

public class DestroyHand : MonoBehaviour {
    public float delay = 10;
    public Animator anim;
    bool first, second, third;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Fetched every frame, so the public anim field is always replaced by this object's own
        // Animator.
        anim = GetComponent<Animator>();
        delay -= Time.deltaTime;
        if (delay < 0 && !first && !second && !third)
        {
            first = true;
            anim.SetBool("1", first);
            delay = 10;
            Debug.Log("first idle");
        }
        else if (delay < 0 && first && !second && !third)
        {
            second = true;
            anim.SetBool("2", second);
            delay = 10;
            Debug.Log("walk");
        }
        else if (delay < 0 && first && second && !third)
        {
            third = true;
            anim.SetBool("3", third);
            delay = 10;
            first = false;
            second = false;
            third = false;
        }
    }    
}
