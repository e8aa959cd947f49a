/*
 * Covers the camera swipe of CheckTouch and the ad wrappers, checking camera positions and the
 * order of the Host.Log entries that ad calls and their callbacks produce.
 */
using System.Linq;
using Tencent.GDT;
using UnityEngine;
using Xunit;

public class DeviceTests : Scene
{
	Transform cam;
	class Seen : MonoBehaviour { void OnEnable() => Host.Report("on"); void OnDisable() => Host.Report("off"); }

	void Cam()
	{
		Screen.width = 1920; Screen.height = 1080;
		cam = Obj(null, "cam");
		Add<CheckTouch>(null, "ct").maincamera = cam;
		Host.Frame(0.1f);
	}
	/// <summary>
	/// One swipe takes three 0.1 s frames: press at (900, 500), move by (dx, dy), release; ui sets
	/// what the event system reports for the pointer.
	/// </summary>
	void Swipe(float dx, float dy, bool ui = false)
	{
		Host.PointerOverUI = ui;
		Input.mousePosition = new Vector3(900, 500, 0); Host.Press(KeyCode.Mouse0); Host.Frame(0.1f);
		Input.mousePosition = new Vector3(900 + dx, 500 + dy, 0); Host.Frame(0.1f);
		Host.Release(KeyCode.Mouse0); Host.Frame(0.1f);
	}
	float X => cam.localPosition.x;

	[Fact]
	public void CameraSwipe()
	{
		Cam();
		// A right swipe moves the camera left, partway after the swipe and to -3.9 after a second;
		// further swipes stop at -3.9 and 3.9, with 0 between.
		Swipe(200, 50);
		Assert.Equal(-0.78, X, 3);
		Frames(1);
		Assert.Equal(-3.9, X, 3);
		Swipe(200, 0); Frames(1);
		Assert.Equal(-3.9, X, 3);
		Swipe(-200, 0); Frames(1);
		Assert.Equal(0, X, 3);
		Swipe(-200, 0); Frames(1); Swipe(-200, 0); Frames(1);
		Assert.Equal(3.9, X, 3);
	}

	[Fact]
	public void SwipesThatMoveNothing()
	{
		Cam();
		// At this screen width 95 px is too short and 97 px enough; a mostly vertical drag or one
		// over the UI moves nothing.
		Swipe(95, 0); Swipe(150, -200); Swipe(300, 0, true); Frames(1);
		Assert.Equal(0, X);
		Swipe(97, 0); Frames(1);
		Assert.Equal(-3.9, X, 3);
	}

	[Fact]
	public void RewardedAd()
	{
		var g = MakeGame(Obj(null, "Canvas"));
		g.netRequest.gameObject.AddComponent<Seen>(); Host.Frame(0.1f);
		Ads.ShowRewardedAd();
		// The expected log has the netRequest object enabled before LoadAd and disabled again
		// before ShowAd.
		Assert.Equal(new[] { "on", "RewardVideoAd.LoadAd " + Constants.rewardVideoPosId, "off", "RewardVideoAd.ShowAd " + Constants.rewardVideoPosId }, Host.Log);
		Assert.NotEmpty(Read(g.netRequest.transform, "tip"));
	}

	static string[] Callbacks(params string[] m) => m.SelectMany(s => new[] { "Toast " + s, Constants.tagForLog + ": " + s }).ToArray();

	[Fact]
	public void Banner()
	{
		var b = Add<BannerExample>(null, "b"); Host.Frame(0.1f);
		// Closing before any banner exists logs nothing.
		b.CloseBannerAdView();
		Assert.Empty(Host.Log);
		b.LoadAndShowBanner();
		Assert.Equal(Callbacks("OnAdLoaded", "OnAdExposured").Prepend("UnifiedBannerAd " + Constants.bannerPosId + " 375x60").Append("Android currentActivity.showView(bannerView, True)"), Host.Log);
		Host.Log.Clear();
		// Loading again first closes the previous banner.
		b.LoadAndShowBanner();
		Assert.Equal(Callbacks("OnAdClosed").Prepend("UnifiedBannerAd.CloseAd " + Constants.bannerPosId), Host.Log.Take(3));
	}

	[Fact]
	public void Youmi()
	{
		var y = Add<YoumiAds>(null, "y"); Host.Frame(0.1f);
		y.ShowBannerAD(); y.CloseBannerAD(); y.ShowAD(); y.ShowAD2(); y.GetAdPoints();
		// Home and Escape each hide the spot ad and Escape then exits; once hideSpotAd answers
		// true Escape no longer exits, and GetAdPoints returns the queryPoints reply.
		Host.Press(KeyCode.Home); Host.Frame(0.1f);
		Host.Press(KeyCode.Escape); Host.Frame(0.1f);
		Assert.Equal(new[] { "showBannerAd", "hideBannerAd", "showSpotAd", "showOfferWallDialog", "queryPoints", "hideSpotAd", "hideSpotAd", "exitApp" }.Select(m => "Android currentActivity." + m + "()"), Host.Log);
		AndroidJavaObject.Replies["hideSpotAd"] = true;
		AndroidJavaObject.Replies["queryPoints"] = 12.5f;
		Host.Press(KeyCode.Escape); Host.Frame(0.1f);
		Assert.Equal(12.5f, y.GetAdPoints());
		Assert.DoesNotContain("Android currentActivity.exitApp()", Host.Log.Skip(8));
	}
}
