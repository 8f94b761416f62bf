using UnityEngine;

/// <summary>
/// A menu panel. isOpen shows or hides it through its CanvasGroup.
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class Menu : MonoBehaviour
{
    public bool isOpen
    {
        get { return GetComponent<CanvasGroup>().alpha == 1; }
        set
        {
            GetComponent<CanvasGroup>().alpha = value ? 1 : 0;
            GetComponent<CanvasGroup>().interactable = GetComponent<CanvasGroup>().blocksRaycasts = value;
        }
    }
}
