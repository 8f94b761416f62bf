/*
 * Shows animalCount as UI text; when it equals maxnum, destination appears after tt seconds,
 * otherwise it is hidden every frame.
 */
using UnityEngine;

public class counter : MonoBehaviour {
	

	public int animalCount;
	public int maxnum;
	public GameObject destination;
	public float tt;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<UnityEngine.UI.Text>().text = animalCount.ToString();
		if(animalCount == maxnum){
			// tt is never reset, so after the first full countdown a later match shows destination
			// at once.
			tt -= Time.deltaTime;
			
			if(tt <= 0){
			destination.SetActive(true);
			destination.GetComponent<bl_MiniMapItem>().ShowItem();
			}
		}else{
			destination.SetActive(false);
			destination.GetComponent<bl_MiniMapItem>().HideItem();
		}
	}
}
