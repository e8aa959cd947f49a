/*
 * Shows a tip window that pauses world time. Closing resumes time, hides the object and destroys
 * it half a second later, so each instance is used once.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SystemTip : MonoBehaviour
{
    public Transform UI_systemTip;

    public void OpenWindow(string tips)
    {
        GameLogic.WorldTimePause();
        UI_systemTip.Find("txt_tip").gameObject.GetComponent<Text>().text = tips;
        UI_systemTip.gameObject.SetActive(true);
    }

    public void OpenWindow2(string tips)
    {
        GameLogic.WorldTimePause();
        UI_systemTip.Find("txt_tip").gameObject.GetComponent<Text>().text = tips;
        // Unity colours use 0 to 1 per channel, so the 0 to 255 values are divided by 255. Alpha
        // defaults to 1.
        UI_systemTip.Find("img_back").gameObject.GetComponent<Image>().color = new Color(201f / 255f, 146f / 255f, 146f / 255f);
        UI_systemTip.gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        // This hides the object the component is on, which is not necessarily UI_systemTip.
        this.gameObject.SetActive(false);
        Invoke("DestroySelf", 0.5f);
    }

    void DestroySelf()
    {
        Destroy(gameObject);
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
