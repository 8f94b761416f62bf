/*
 * Steps an Animator through the bools 1, 2 and 3, one every 10 seconds, then clears the local
 * flags to start the round again.
 */
using UnityEngine;

public class anim_ai : MonoBehaviour {
	public Animator anim;
	bool first;
	bool second;
	bool third;
	public float delay = 10f;
	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
		anim = GetComponent<Animator>();
		delay -= Time.deltaTime;
       if(delay < 0f && !first && !second && !third){
       		first = true;
			anim.SetBool( "1", first );
       		delay = 10f;
       		Debug.Log("first idle");
		}else if(delay < 0f && first && !second && !third){
			second = true;
			anim.SetBool( "2", second );
       		delay = 10f;
       		Debug.Log("walk");
		}
		else if(delay < 0f && first && second && !third){
			third = true;
			anim.SetBool( "3", third);
			delay = 10f;
			// Only the local flags are cleared; the Animator bools stay true, so later rounds set
			// "1" again on an already-true parameter.
			first = false;
			second = false;
			third = false;
		}	
	}
}
