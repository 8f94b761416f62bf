using UnityEngine;
using UnityEngine.UI;

public class FillThisImage : MonoBehaviour {

	// Use this for initialization
	void Start () {
        gameObject.GetComponent<Image>().fillAmount = 0;
	}
	
	// Update is called once per frame
	void Update () {
        // Stays at 0 until async1 is set, then mirrors its progress.
        if(MenuManger.async1 != null)
            gameObject.GetComponent<Image>().fillAmount = MenuManger.async1.progress;
	}
}
