/*
 * Hands an ad view and a show-or-remove flag to the showView method of the current Android
 * activity, reached through the Unity player class.
 */
using UnityEngine;

public class AndroidDemoUtils
{
    /// <summary>
    /// 把广告View交给安卓Activity展示或移除
    /// </summary>
    public static void ShowView(AndroidJavaObject view, bool flag)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("showView", view, flag);
    }
}
