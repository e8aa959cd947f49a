/*
 * Shows a waiting tip and asks the TencentAds component on the object named Game for a rewarded
 * video; StartPlayAd closes that tip.
 */
using UnityEngine;
using UnityEngine.Events;


///<summary>
///广告业务类
///</summary>
public class Ads : MonoBehaviour
{
    public static void StartPlayAd()
    {                    
        GameLogic.CloseNetRequestTip();
    }

    //手机端显示广告
    public static void ShowRewardedAd()
    {
        GameLogic.ShowNetRequestTip("正在获取广告，请稍后");
        GameObject.Find("Game").GetComponent<TencentAds>().ShowRewardVideoAd();
    }
}
