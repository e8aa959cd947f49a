/*
 * Shows the development result texts and optional record markers while world time is paused.
 * Closing hides the markers, resumes time and opens the art selection.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShowDevResult : MonoBehaviour
{
    public Transform UI_showDevResult;

    public ChooseArt chooseArt;

    public void OpenWindow(string quwei, string chuangyi, int record1, int record2)
    {
        GameLogic.WorldTimePause();
        UI_showDevResult.Find("quwei").Find("Text").gameObject.GetComponent<Text>().text = quwei;
        UI_showDevResult.Find("chuangyi").Find("Text").gameObject.GetComponent<Text>().text = chuangyi;
        // Markers are only switched on here, never off. CloseWindow resets them so the next result
        // starts clear.
        if(record1 == 1)
        {
            UI_showDevResult.Find("quwei").Find("Record").gameObject.SetActive(true);
        }
        if (record2 == 1)
        {
            UI_showDevResult.Find("chuangyi").Find("Record").gameObject.SetActive(true);
        }
        UI_showDevResult.gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        UI_showDevResult.Find("quwei").Find("Record").gameObject.SetActive(false);
        UI_showDevResult.Find("chuangyi").Find("Record").gameObject.SetActive(false);
        UI_showDevResult.gameObject.SetActive(false);
        // Chains straight into art selection, which is the next step after a result is dismissed.
        chooseArt.OpenWindow();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
