///
///Youmi广告管理类
///适用于安卓平台。
using UnityEngine;
public class YoumiAds : MonoBehaviour
{
    AndroidJavaClass mAndroidJavaClass; //使用安卓API接口
    AndroidJavaObject mAndroidJavaObject;  //使用安卓平台对象API
    float mPoints; //广告积分

    void UpdatePoints(string points)
    {
        // float.Parse uses the current culture and throws on text that isn't a number, so mPoints
        // is only updated from well-formed input.
        mPoints = float.Parse(points);
    }

    public void ShowBannerAD() //显示横幅广告
    {
        mAndroidJavaObject.Call("showBannerAd");
    }

    public void CloseBannerAD() //隐藏横幅
    {
        mAndroidJavaObject.Call("hideBannerAd");
    }

    public void ShowAD() //显示插播广告
    {
        mAndroidJavaObject.Call("showSpotAd");
    }

    public void ShowAD2() //显示积分墙
    {
        mAndroidJavaObject.Call("showOfferWallDialog");
    }

    public float GetAdPoints() //获取积分
    {
      // Each call asks the Java activity afresh and doesn't read mPoints.
      return  mAndroidJavaObject.Call<float>("queryPoints");
    }

    // Use this for initialization
    void Start()
    {
        // Start must run before any public method here, since until then mAndroidJavaObject is
        // null and every Call would throw.
        mAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mAndroidJavaObject = mAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
    }

    // Update is called once per frame
    void Update()
    {
      if (Input.GetKeyDown (KeyCode.Escape)) {//如果按下退出建



		   // Escape first asks Java to hide the interstitial, and only when that call returns
		   // false does the app exit.
		   if (!mAndroidJavaObject.Call<bool>("hideSpotAd"))
				mAndroidJavaObject.Call ("exitApp");
              }
      if (Input.GetKeyDown(KeyCode.Home))//如果是按Home键
        {
            // Home hides the interstitial too, but its result is ignored and nothing exits.
            mAndroidJavaObject.Call<bool>("hideSpotAd");
        }

    }
}
