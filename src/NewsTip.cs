/*
 * Spawns a floating tip under UI, either a news notice or an achievement notice with a number.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NewsTip : MonoBehaviour
{
    public Transform UI;

    public Transform Tip_news;

    public Transform Tip_achievement;

    /// <summary>
    /// 对话框的类型
    /// </summary>
    public void Msg(string msg, int uitype, int param)
    {
        //uitype 1：新闻提示
        if (uitype == 1)
        {
            Transform msgTip = Instantiate(Tip_news, new Vector3(0, 180, 0), Tip_news.rotation);
            // With worldPositionStays false, the spawn position becomes the local offset inside
            // UI, for example 180 units above its pivot for news.
            msgTip.SetParent(UI, false);
            msgTip.Find("msg").gameObject.GetComponent<Text>().text = msg;
            msgTip.gameObject.SetActive(true);
        }
        //uitype 2：成就达成提示
        else if (uitype == 2)
        {
            Transform msgTip = Instantiate(Tip_achievement, new Vector3(0, -3400, 0), Tip_achievement.rotation);
            msgTip.SetParent(UI, false);
            msgTip.Find("msg").gameObject.GetComponent<Text>().text = msg;
            msgTip.Find("mainplayer").gameObject.GetComponent<Text>().text = param.ToString();
            msgTip.gameObject.SetActive(true);
        }
    }
}
