/*
 * Runs two windows. The award window pauses world time and shows either the claim button or the
 * share buttons, depending on whether the share award can be claimed. The share window opens
 * without pausing. Each window shows its back button after a delay and hides it again on close.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShareAward : MonoBehaviour
{
    public Transform UI_award;

    public Transform UI_share;

    public void OpenWindow()
    {
        GameLogic.WorldTimePause();
        UI_award.gameObject.SetActive(true);
        // When the award can be claimed, the three share buttons are hidden and btn_get is shown.
        // Otherwise it is the reverse, so only one of the two choices is visible.
        if(GameLogic.CanGetShareAward())
        {
            UI_award.Find("window").Find("img_back").Find("btn_share_weixin").gameObject.SetActive(false);
            UI_award.Find("window").Find("img_back").Find("btn_share_weixin (1)").gameObject.SetActive(false);
            UI_award.Find("window").Find("img_back").Find("btn_share_facebook").gameObject.SetActive(false);
            UI_award.Find("window").Find("img_back").Find("btn_get").gameObject.SetActive(true);
        }
        else
        {
            UI_award.Find("window").Find("img_back").Find("btn_share_weixin").gameObject.SetActive(true);
            UI_award.Find("window").Find("img_back").Find("btn_share_weixin (1)").gameObject.SetActive(true);
            UI_award.Find("window").Find("img_back").Find("btn_share_facebook").gameObject.SetActive(true);
            UI_award.Find("window").Find("img_back").Find("btn_get").gameObject.SetActive(false);
        }
        
        Invoke("Btn_back", GameDefine.window_delay);
    }

    public void OpenWindow_Share()
    {
        UI_share.gameObject.SetActive(true);
        Invoke("Btn_back_Share", GameDefine.window_delay);
    }

    void Btn_back()
    {
        UI_award.Find("btn_back").gameObject.SetActive(true);
    }

    void Btn_back_Share()
    {
        UI_share.Find("btn_back").gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        UI_award.gameObject.SetActive(false);
        UI_award.Find("btn_back").gameObject.SetActive(false);
    }

    /// <summary>
    /// Does not resume world time, matching OpenWindow_Share, which never paused it.
    /// </summary>
    public void CloseWindow_Share()
    {
        UI_share.gameObject.SetActive(false);
        UI_share.Find("btn_back").gameObject.SetActive(false);
    }
}
