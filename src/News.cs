/*
 * Shows the world news list. Entries are listed newest first, and only the newest gets a "new"
 * badge. The back button appears after a delay. CloseWindow destroys the clones and hides the back
 * button again, so the next open builds a fresh list and repeats the delay.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class News : MonoBehaviour
{
    public Transform UI_news;

    public void OpenWindow()
    {
        UI_news.gameObject.SetActive(true);

        //创建信息
        string[] news = GameData.World.News.ToArray();
        // Walks the list backwards so the last entry shows first. With 3 entries, the items go in
        // the order 2, 1, 0, and only index 2 gets the badge. An empty list adds nothing.
        for (int i = news.Length - 1; i >= 0; i--)
        {
            Transform grid = UI_news.Find("window").Find("scroll").Find("grid");
            Transform item = Instantiate(grid.Find("news"));
            item.SetParent(grid, false);
            item.gameObject.GetComponent<OptionData>().ID = i;
            item.Find("Text").gameObject.GetComponent<Text>().text = news[i];
            if(i == news.Length - 1)
            {
                item.Find("new").gameObject.SetActive(true);
            }
            item.gameObject.SetActive(true);
        }

        Invoke("Btn_back", GameDefine.window_delay);
        GameObject.Find("Canvas").transform.Find("mobile").gameObject.SetActive(false);
    }

    void Btn_back()
    {
        UI_news.Find("btn_back").gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        Transform grid = UI_news.Find("window").Find("scroll").Find("grid");
        UI_news.gameObject.SetActive(false);
        // Keeps children with ID -99, the template that OpenWindow clones.
        for (int i = 0; i < grid.childCount; i++)
        {
            Transform child = grid.GetChild(i);
            if (child.gameObject.GetComponent<OptionData>().ID == -99) continue;
            Destroy(child.gameObject);
        }
        UI_news.Find("btn_back").gameObject.SetActive(false);
    }
}
