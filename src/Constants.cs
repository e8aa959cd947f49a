/*
 * Holds the shared string settings the ad examples read: the app ID, one position ID per ad
 * format, and the log tag. The fields are public static and not readonly, so any code can reassign
 * them at run time, and callers such as BannerExample read them when they create an ad.
 */
using UnityEngine;

public class Constants
{
    public static string appid = "YOUR_APP_ID";// 请开发者修正成申请应用的真实ID
    
    public static string bannerPosId = "YOUR_BANNER_POS_ID";//banner广告
    public static string intersititialNoVideoPosId = "YOUR_INTERSTITIAL_NO_VIDEO_POS_ID";//原生插屏广告
    public static string intersititialVideoPosId = "YOUR_INTERSTITIAL_VIDEO_POS_ID";//视频插屏广告
    public static string intersititialFullScreenVideoPosId = "YOUR_INTERSTITIAL_FULLSCREEN_VIDEO_POS_ID";//全屏视频插屏广告
    public static string rewardVideoPosId = "YOUR_REWARD_VIDEO_POS_ID";//激励视频广告
    public static string nativeExpressPosId = "YOUR_NATIVE_EXPRESS_POS_ID";//原生模板广告
    public static string nativeExpressVideoPosId = "YOUR_NATIVE_EXPRESS_VIDEO_POS_ID";//原生模板广告视频版
    public static string splashPosId = "YOUR_SPLASH_POS_ID";//开屏广告
    public static string splashVideoPosId = "YOUR_SPLASH_VIDEO_POS_ID";//视频开屏广告
    
    public static string tagForLog = "GDT_UNITY_LOG"; //用于日志打印的tag，开发者可选择自己的tag
}
