/*
 * Stages the end of a herding run. When a LastSheep collider enters the trigger, the main camera
 * and truck controls are swapped for the wool camera. RestartAgain, which the shearing script
 * calls once the bar fills, swaps in the cut player and its camera, shows the packages, the RCC
 * canvas and the minimap, and adds 5 credits. The afterCuttin flag is set only by RestartAgain,
 * and it lets Update toggle the minimap against the GameManager pause, game-over and level-clear
 * flags. Start hides every staged object and looks up mainCamera.
 */
using UnityEngine;

public class FinishPoint : MonoBehaviour {

    public GameObject truckButtons;
    public GameObject woolCamera;
    public GameObject mainCamera;
    public GameObject woolPackage;
    public GameObject sheeps;
    public GameObject dogReady;
    bool oneTime;
    public GameObject player;
    public GameObject playerCut;
    public GameObject playerCutCamera;
    public GameObject rccCanvas;
    public GameObject pac1, pac2, pac3, pac4;
    public GameObject timerObject;
    public GameObject miniMap;
    public GameObject miniMapItem;
    public static bool canvasActive;
    bool afterCuttin;

	// Use this for initialization
	void Start ()
    {
        woolCamera.SetActive(false);
        oneTime = true;
        // Replaces any value set in the inspector with the object tagged MainCamera at startup.
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        miniMapItem.SetActive(false);
        miniMapItem.GetComponent<bl_MiniMapItem>().HideItem();
        woolPackage.SetActive(false);
        sheeps.SetActive(true);
        playerCut.SetActive(false);
        playerCutCamera.SetActive(false);
        afterCuttin = false;
        pac1.SetActive(false);
        pac2.SetActive(false);
        pac3.SetActive(false);
        pac4.SetActive(false);
        miniMap.SetActive(false);
        canvasActive = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
        Debug.Log(afterCuttin);
        if (afterCuttin)
        {
            // The minimap shows only while none of the GameManager game-over, pause or level-clear
            // flags is set.
            if(GameManager.GameOver == false && GameManager.GamePaused == false && GameManager.LevelCleared == false)
            {
                miniMap.SetActive(true);
                miniMapItem.SetActive(true);
            }
            else
            {
                miniMap.SetActive(false);
                miniMapItem.SetActive(false);
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.gameObject.tag);
        if(other.gameObject.tag == "LastSheep")
        {
            // The mesh is hidden on every LastSheep entry, but the camera swap below runs only
            // once because oneTime is then cleared.
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            if(oneTime == true)
            {
                timerObject.SetActive(false);
                mainCamera.SetActive(false);
                truckButtons.GetComponent<CanvasGroup>().alpha = 0;
                // The assignment chains right to left, so blocksRaycasts is set to false first and
                // interactable then takes the same value.
                truckButtons.GetComponent<CanvasGroup>().interactable = truckButtons.GetComponent<CanvasGroup>().blocksRaycasts = false;
                woolCamera.SetActive(true);
                sheeps.SetActive(false);
                oneTime = false;
            }
        }
    }
    public void RestartAgain()
    {
        player.SetActive(false);
        playerCut.SetActive(true);
        mainCamera.SetActive(false);
        playerCutCamera.SetActive(true);
        dogReady.SetActive(false);
        pac1.SetActive(true);
        pac2.SetActive(true);
        pac3.SetActive(true);
        canvasActive = true;
           pac4.SetActive(true);
        rccCanvas.GetComponent<CanvasGroup>().alpha = 1;
        // Adds 5 on every call with no guard, so repeated calls keep adding. A missing key reads
        // as 0, so the first call stores 5.
        PlayerPrefs.SetInt("Credits", PlayerPrefs.GetInt("Credits") + 5);
        rccCanvas.GetComponent<CanvasGroup>().interactable = rccCanvas.GetComponent<CanvasGroup>().blocksRaycasts = true;
        truckButtons.GetComponent<CanvasGroup>().alpha = 0;
        truckButtons.GetComponent<CanvasGroup>().interactable = truckButtons.GetComponent<CanvasGroup>().blocksRaycasts = false;
        miniMap.SetActive(true);
        miniMapItem.SetActive(true);
        miniMapItem.GetComponent<bl_MiniMapItem>().ShowItem();
        woolCamera.SetActive(false);
        afterCuttin = true;
    }
}
