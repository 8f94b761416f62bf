/*
 * Sets the Animator float "tym" to 2 at start, then counts the public tym field down by frame time
 * and sets the parameter to 0 once the countdown drops below zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimationPlaying : MonoBehaviour {
    public GameObject joyStick;
    public GameObject Jump;
    public GameObject joyStick2;
    public GameObject attack;
    public GameObject bark;
    public GameObject puase;
    public GameObject texttype;
    public GameManager fun;
	public Animator anime;
    public GameObject animu;
	public float tym = 1;
	// Use this for initialization
	void Start () {
       anime = this.GetComponent<Animator>();
       texttype.GetComponent<Text>();
        Invoke("SetActive", 10f);
		anime.SetFloat("tym",2);        
	}
	
	// Update is called once per frame
	void Update () {
		// With the default of 1, the parameter drops to 0 about one second in and is set to 0
		// again on every later frame.
		tym -= Time.deltaTime;
		if(tym < 0) {
			anime.SetFloat("tym",0);
		}
	}

    void SetActive() {      
        
    }
}
