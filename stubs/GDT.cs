// Stand-in for the GDT ad service's Unity plug-in (Tencent.GDT): no ads are fetched; each load, show
// and close is reported and the listener hears the callbacks a successful load would bring.
using UnityEngine;

namespace Tencent.GDT
{
    public class AdSize
    {
        public int width, height;
        public AdSize(int width, int height) { this.width = width; this.height = height; }
    }

    public class AdError
    {
        readonly string msg;
        public AdError(string msg) { this.msg = msg; }
        public string GetErrorMsg() { return msg; }
    }

    public interface IUnifiedBannerAdListener
    {
        void OnAdLoaded();
        void OnError(AdError error);
        void OnAdExposured();
        void OnAdClicked();
        void OnAdLeaveApp();
        void OnAdClosed();
        void OnDetailPageShown();
        void OnDetailPageClosed();
    }

    public class UnifiedBannerAd
    {
        readonly string posId;
        readonly AdSize size;
        IUnifiedBannerAdListener listener;

        public UnifiedBannerAd(string posId, AdSize size) { this.posId = posId; this.size = size; }
        public void SetListener(IUnifiedBannerAdListener listener) { this.listener = listener; }

        /// <summary>
        /// OnAdLoaded and OnAdExposured reach the listener at once, inside this call, before it
        /// returns. The real plug-in loads the banner over the network and reports these callbacks
        /// later.
        /// </summary>
        public void LoadAndShowAd()
        {
            Host.Report("UnifiedBannerAd " + posId + " " + size.width + "x" + size.height);
            listener.OnAdLoaded();
            listener.OnAdExposured();
        }

        public AndroidJavaObject GetAndroidNativeView() { return new AndroidJavaObject("bannerView"); }

        public void CloseAd()
        {
            Host.Report("UnifiedBannerAd.CloseAd " + posId);
            listener.OnAdClosed();
        }
    }

    public interface IRewardVideoAdListener
    {
        void OnAdLoaded();
    }

    public class RewardVideoAd
    {
        readonly string posId;
        IRewardVideoAdListener listener;

        public RewardVideoAd(string posId) { this.posId = posId; }
        public void SetListener(IRewardVideoAdListener listener) { this.listener = listener; }
        public void LoadAd()
        {
            Host.Report("RewardVideoAd.LoadAd " + posId);
            listener.OnAdLoaded();
        }
        public void ShowAd() { Host.Report("RewardVideoAd.ShowAd " + posId); }
    }
}
