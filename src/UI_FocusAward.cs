/*
 * Lets the player redeem a code for experience once. Opening pauses world time and closing resumes
 * it. A successful claim also hides the Btn button.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class UI_FocusAward : MonoBehaviour
{

    public Transform UI_award;

    public Transform Btn;

    public void OpenWindow()
    {
        GameLogic.WorldTimePause();
        UI_award.gameObject.SetActive(true);
        Invoke("Btn_back", GameDefine.window_delay);
    }

    void Btn_back()
    {
        UI_award.Find("btn_back").gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        UI_award.gameObject.SetActive(false);
        UI_award.Find("btn_back").gameObject.SetActive(false);
    }

    public void GetAward(Text code)
    {
        if (GameData.Player.GetFocusAward == 1)
        {
            GameLogic.SysMsg("已经兑换过了");
            return;
        }
        // This is an exact, case-sensitive comparison, so extra spaces cause a mismatch.
        if (code.text != GameDefine.focusCode)
        {
            GameLogic.SysMsg("兑换码错误");
            return;
        }
        GameData.SetExp(GameDefine.focusAwardExp);
        // The flag is set after the experience is granted. Its check at the top blocks any further
        // claim.
        GameData.Player.GetFocusAward = 1;
        GameLogic.SysMsg("兑换成功");
        CloseWindow();
        Btn.gameObject.SetActive(false);
    }

}
