/*
 * Shows the two assigned objects together, then hides them again three seconds later through a
 * delayed call to deactive.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class ActiveDeactiveScript : MonoBehaviour {
	public GameObject expl;
	public GameObject expl2;


	public void activate () {
		expl.SetActive (true);
		expl2.SetActive (true);

		Invoke ("deactive", 3f);
	}

	public void deactive()
	{
		expl.SetActive (false);
		expl2.SetActive (false);
	}


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
