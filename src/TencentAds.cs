/*
 * Shows a rewarded video ad: each call creates and loads a new ad with this object as listener,
 * and finishing loading starts playback.
 */
using Tencent.GDT;
using UnityEngine;

///<summary>
///激励视频广告，挂在 "Game" 物体上
///</summary>
public class TencentAds : MonoBehaviour, IRewardVideoAdListener
{
    private RewardVideoAd rewardVideoAd;

    public void ShowRewardVideoAd()
    {
        rewardVideoAd = new RewardVideoAd(Constants.rewardVideoPosId);
        rewardVideoAd.SetListener(this);
        rewardVideoAd.LoadAd();
    }

    /// <summary>
    /// 加载完成：关闭等待提示并播放
    /// </summary>
    public void OnAdLoaded()
    {
        Ads.StartPlayAd();
        rewardVideoAd.ShowAd();
    }
}
