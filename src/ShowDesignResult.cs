/*
 * Shows the two design result texts while world time is paused. CloseWindow resumes time, so each
 * open needs a matching close.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShowDesignResult : MonoBehaviour
{
    public Transform UI_showDesignResult;

    public void OpenWindow(string quwei, string chuangyi)
    {
        GameLogic.WorldTimePause();
        UI_showDesignResult.Find("quwei").Find("Text").gameObject.GetComponent<Text>().text = quwei;
        UI_showDesignResult.Find("chuangyi").Find("Text").gameObject.GetComponent<Text>().text = chuangyi;
        UI_showDesignResult.gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        UI_showDesignResult.gameObject.SetActive(false);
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
