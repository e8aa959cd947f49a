/*
 * Creates, shows and closes one banner ad through the ad SDK's UnifiedBannerAd, keeping the latest
 * one in the public field ad. LoadAndShowBanner always closes the previous banner before it builds
 * a new one. The nested listener turns every ad event into a toast plus a log line tagged with
 * Constants.tagForLog.
 */
using Tencent.GDT;

using UnityEngine;

/// <summary>
/// GDT_UNION_UNITY开发者按照此方法获取UnifiedBannerAd对象并展示
/// </summary>
public class BannerExample : MonoBehaviour
{
    public UnifiedBannerAd ad;

    public void LoadAndShowBanner()
    {
        // This runs before ad is reassigned, because once the field points at the new banner the
        // old one could no longer be closed from here.
        CloseBannerAdView(); //关闭之前的bannerview
        // The banner position ID is read from Constants on each call, and the requested size is
        // 375 by 60.
        ad = new UnifiedBannerAd(Constants.bannerPosId, new AdSize(375, 60));
        ad.SetListener(new ExampleBannerListener());
        ad.LoadAndShowAd();
        AndroidDemoUtils.ShowView(ad.GetAndroidNativeView(), true);
    }

    public void CloseBannerAdView()
    {
        // ad stays null until the first LoadAndShowBanner, so closing before any load does
        // nothing.
        if (ad == null)
        {
            return;
        }
        ad.CloseAd();
    }
    
    /// <summary>
    /// Each callback builds a message naming the event and sends it both to a toast and to the
    /// Unity logger.
    /// </summary>
    private class ExampleBannerListener : IUnifiedBannerAdListener
    {    
        public void OnAdLoaded()
        {
            string resultMsg = "OnAdLoaded";
            ToastPlugin.ToastHelper.ShowToast(resultMsg, false);
            Debug.unityLogger.Log(Constants.tagForLog, resultMsg);
        }

        public void OnError(AdError error)
        {
            string resultMsg = "OnError" + error.GetErrorMsg();
            ToastPlugin.ToastHelper.ShowToast(resultMsg, false);
            Debug.unityLogger.Log(Constants.tagForLog, resultMsg);
        }

        public void OnAdExposured()
        {
            string resultMsg = "OnAdExposured";
            ToastPlugin.ToastHelper.ShowToast(resultMsg, false);
            Debug.unityLogger.Log(Constants.tagForLog, resultMsg);
        }

        public void OnAdClicked()
        {
            string resultMsg = "OnAdClicked";
            ToastPlugin.ToastHelper.ShowToast(resultMsg, false);
            Debug.unityLogger.Log(Constants.tagForLog, resultMsg);
        }

        public void OnAdLeaveApp()
        {
            string resultMsg = "OnAdLeaveApp";
            ToastPlugin.ToastHelper.ShowToast(resultMsg, false);
            Debug.unityLogger.Log(Constants.tagForLog, resultMsg);
        }

        public void OnAdClosed()
        {
            string resultMsg = "OnAdClosed";
            ToastPlugin.ToastHelper.ShowToast(resultMsg, false);
            Debug.unityLogger.Log(Constants.tagForLog, resultMsg);
        }

        public void OnDetailPageShown()
        {
            string resultMsg = "OnDetailPageShown";
            ToastPlugin.ToastHelper.ShowToast(resultMsg, false);
            Debug.unityLogger.Log(Constants.tagForLog, resultMsg);
        }

        public void OnDetailPageClosed()
        {
            string resultMsg = "OnDetailPageClosed";
            ToastPlugin.ToastHelper.ShowToast(resultMsg, false);
            Debug.unityLogger.Log(Constants.tagForLog, resultMsg);
        } 
    }
}
