/*
 * Passes a native ad view pointer to a function bound with DllImport("__Internal"), which resolves
 * only when that function is linked into the iOS player build.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class IOSDemoUtils
{
    [DllImport("__Internal")]
    private static extern void GDT_UnionPlatform_Ad_ShowAdView(IntPtr adView);

    /// <summary>
    /// 展示指定的广告View，这是个扩展的demo
    /// </summary>
    /// <param name="view">广告View，比如SplashAD.showAd(View adView)参数中的View</param>
    public static void ShowView(IntPtr view)
    {
        GDT_UnionPlatform_Ad_ShowAdView(view);
    }
}
