/*
 * Shows the development-results window with three score texts and, per score, a Record marker when
 * its flag equals 1, pausing world time while the window is open. CloseWindow resumes time and
 * hides all three markers, so a marker from one opening never carries into the next.
 */
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class DevFinish : MonoBehaviour
{
    public Transform UI_devFinish;

    public void OpenWindow(string quwei,string chuangyi,string yishu,int record1,int record2,int record3)
    {
        GameLogic.WorldTimePause();//暂停
        UI_devFinish.Find("quwei").Find("Text").GetComponent<Text>().text = quwei;
        UI_devFinish.Find("chuangyi").Find("Text").GetComponent<Text>().text = chuangyi;
        UI_devFinish.Find("yishu").Find("Text").GetComponent<Text>().text = yishu;

        // Only a flag of exactly 1 shows a marker; any other value leaves it hidden, as
        // CloseWindow last set it.
        if(record1 == 1)
        {
            UI_devFinish.Find("quwei").Find("Record").gameObject.SetActive(true);
        }
        if(record2 == 1)
        {
            UI_devFinish.Find("chuangyi").Find("Record").gameObject.SetActive(true);
        }
        if(record3 == 1)
        {
            UI_devFinish.Find("yishu").Find("Record").gameObject.SetActive(true);
        }

        UI_devFinish.gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();//继续时间
        UI_devFinish.Find("quwei").Find("Record").gameObject.SetActive(false);
        UI_devFinish.Find("chuangyi").Find("Record").gameObject.SetActive(false);
        UI_devFinish.Find("yishu").Find("Record").gameObject.SetActive(false);
        UI_devFinish.gameObject.SetActive(false);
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
