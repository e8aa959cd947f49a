/*
 * Pauses world time and shows the game's grades. The array from ComputeGameGrade gives the average
 * at index 0 and the four platforms' grades at indexes 1 to 4. The back button appears after 0.1
 * s, and closing resumes time.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShowGrade : MonoBehaviour
{
    public Transform UI_showGrade;

    public void OpenWindow()
    {
        GameLogic.WorldTimePause();
        string[] grade = GameData.ComputeGameGrade();
        UI_showGrade.gameObject.SetActive(true);
        Transform publish0 = UI_showGrade.Find("window").Find("img_back").Find("publish0");
        Transform publish1 = UI_showGrade.Find("window").Find("img_back").Find("publish1");
        Transform publish2 = UI_showGrade.Find("window").Find("img_back").Find("publish2");
        Transform publish3 = UI_showGrade.Find("window").Find("img_back").Find("publish3");
        Transform[] publishes = new Transform[] { publish0, publish1, publish2, publish3 };
        // Platform i reads grade[i + 1], so the grade array needs at least 5 entries. Publish.Name
        // and PlatformRecmmend need at least 4.
        for (int i = 0; i < publishes.Length; i++)
        {
            publishes[i].Find("name").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.Publish.Name[i]);
            publishes[i].Find("grade").gameObject.GetComponent<Text>().text = grade[i + 1];
            // Any positive recommend value shows the badge. It is set in both branches, so no
            // stale badge carries over.
            if (GameData.World.PlatformRecmmend[i] > 0)
            {
                publishes[i].Find("recommend").gameObject.SetActive(true);
            }
            else
            {
                publishes[i].Find("recommend").gameObject.SetActive(false);
            }
        }
        UI_showGrade.Find("window").Find("averageGrade").Find("grade").gameObject.GetComponent<Text>().text = grade[0];
        Invoke("Btn_back", 0.1f);
    }

    void Btn_back()
    {
        UI_showGrade.Find("btn_back").gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        UI_showGrade.gameObject.SetActive(false);
        UI_showGrade.Find("btn_back").gameObject.SetActive(false);
    }
}
