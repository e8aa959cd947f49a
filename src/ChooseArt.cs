using UnityEngine;

/// <summary>
/// Art choice window that follows the development result.
/// </summary>
public class ChooseArt : MonoBehaviour
{
    public Transform UI_chooseArt;

    public void OpenWindow()
    {
        UI_chooseArt.gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        UI_chooseArt.gameObject.SetActive(false);
    }
}
