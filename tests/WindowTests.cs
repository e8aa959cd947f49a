/*
 * Checks the smaller game windows against a canvas built by MakeGame: tips, the system tip, share
 * and code awards, result windows, the blur toggle and the network request tip. Runs reports
 * whether one second of frames advances GameData.World.Time, which is how the tests tell that an
 * open window holds game time and a closed one releases it. Window builds an inactive panel with
 * the named texts and a hidden btn_back, which several tests expect to appear while the window is
 * open.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WindowTests : Scene
{
	Transform canvas;
	public WindowTests() { canvas = Obj(null, "Canvas"); MakeGame(canvas); }
	/// <summary>
	/// A whole second keeps a paused clock clearly apart from a running one.
	/// </summary>
	static bool Runs() { double t = GameData.World.Time; Host.Frame(1); return GameData.World.Time > t; }
	Transform Window(string n, params string[] t) { var w = Obj(canvas, n, false); foreach (var s in t) Txt(w, s); Obj(w, "btn_back", false); return w; }

	[Fact]
	public void Tips()
	{
		var nt = Add<NewsTip>(canvas, "nt"); nt.UI = canvas;
		nt.Tip_news = Window("tn", "msg"); nt.Tip_achievement = Window("ta", "msg", "mainplayer");
		// Types 1 and 2 clone the news and achievement tips, and type 3 adds nothing; the number
		// argument fills mainplayer.
		nt.Msg("n", 1, 0); nt.Msg("a", 2, 7); nt.Msg("x", 3, 0);
		var c = canvas.Items().ToArray();
		Assert.Equal(new[] { "tn(Clone)", "ta(Clone)" }, c.Select(t => t.name));
		Assert.Equal(new[] { "n", "a", "7" }, new[] { Read(c[0], "msg"), Read(c[1], "msg"), Read(c[1], "mainplayer") });
		Assert.True(c.All(t => t.gameObject.activeSelf));
		// SysMsg adds message tips to the same canvas, and they are read back in call order.
		GameLogic.SysMsg("m1"); GameLogic.SysMsg("m2");
		Assert.Equal(new[] { "m1", "m2" }, Messages(canvas));
	}

	[Fact]
	public void SystemTipAndDestroy()
	{
		// The Destroy object is still present after 1.5 s of frames and gone after 2.5 s, even
		// though the game clock stays paused the whole time.
		Add<Destroy>(canvas, "d").DestroyDelay = 1.5f;
		var st = new[] { Add<SystemTip>(canvas, "s0"), Add<SystemTip>(canvas, "s1") };
		foreach (var s in st) { s.UI_systemTip = s.transform; Txt(s.transform, "txt_tip"); Add<Image>(s.transform, "img_back"); }
		Color C(int i) => canvas.At("s" + i + "/img_back").GetComponent<Image>().color;
		Host.Frame(.5f);
		// OpenWindow2 tints img_back to (201, 146, 146)/255, while OpenWindow leaves it white.
		st[0].OpenWindow("a"); st[1].OpenWindow2("b");
		Assert.False(Runs());
		Assert.NotNull(canvas.Find("d"));
		Assert.Equal("b", Read(canvas, "s1/txt_tip"));
		Assert.Equal((new Color(1, 1, 1), new Color(201f / 255, 146f / 255, 146f / 255)), (C(0), C(1)));
		st[0].CloseWindow();
		// Closing s0 hides and removes it, but time stays paused while s1 is still open.
		Assert.False(canvas.On("s0") || Runs());
		Assert.Null(canvas.Find("s0") ?? canvas.Find("d"));
		// s1 removes itself between 0.4 s and 0.5 s after CloseWindow, and only then does time run
		// again.
		st[1].CloseWindow();
		Host.Frame(.4f); Assert.NotNull(canvas.Find("s1"));
		Host.Frame(.1f); Assert.Null(canvas.Find("s1"));
		Assert.True(Runs());
	}

	static readonly string[] ShareButtons = { "btn_share_weixin", "btn_share_weixin (1)", "btn_share_facebook", "btn_get" };
	bool[] Btns() => ShareButtons.Select(n => canvas.On("aw/window/img_back/" + n)).ToArray();
	ShareAward Share()
	{
		// All four award buttons are created active, so only OpenWindow decides which ones show.
		var s = Add<ShareAward>(canvas, "sa"); s.UI_award = Window("aw"); s.UI_share = Window("sh");
		foreach (var n in ShareButtons) Obj(s.UI_award, "window/img_back/" + n);
		Host.Frame(.1f);
		return s;
	}

	[Fact]
	public void ShareAward()
	{
		var s = Share();
		s.OpenWindow();
		// Before sharing, the three share buttons show and the get button is hidden. IsShared 1
		// reverses that, and GetShareAward 1 reverses it back.
		Assert.Equal(new[] { true, true, true, false }, Btns());
		Assert.False(Runs());
		Assert.True(canvas.On("aw/btn_back"));
		s.CloseWindow();
		Assert.False(canvas.On("aw") || canvas.On("aw/btn_back"));
		Assert.True(Runs());
		s.OpenWindow_Share(); Host.Frame(.5f);
		Assert.True(canvas.On("sh"));
		Assert.True(canvas.On("sh/btn_back") && !canvas.On("aw/btn_back"));
		s.CloseWindow_Share();
		Assert.False(canvas.On("sh"));
	}

	[Fact]
	public void ShareClaimBranch()
	{
		var s = Share();
		GameData.Player.IsShared = 1;
		s.OpenWindow();
		Assert.Equal(new[] { false, false, false, true }, Btns());
		GameData.Player.GetShareAward = 1;
		s.CloseWindow(); s.OpenWindow();
		Assert.Equal(new[] { true, true, true, false }, Btns());
	}

	[Fact]
	public void CodeAward()
	{
		var f = Add<UI_FocusAward>(canvas, "fa"); f.UI_award = Window("aw"); f.Btn = Obj(canvas, "btn");
		var c = Txt(canvas, "code"); Host.Frame(.1f);
		// Expected exp after exactly one successful claim.
		int e = GameData.Player.Exp + GameDefine.focusAwardExp;
		f.OpenWindow();
		Assert.False(Runs());
		Assert.True(canvas.On("aw/btn_back"));
		// A wrong code keeps the window open and grants no exp.
		c.text = "x"; f.GetAward(c);
		Assert.True(canvas.On("aw") && GameData.Player.Exp < e);
		c.text = GameDefine.focusCode; f.GetAward(c);
		Assert.Equal((e, 1), (GameData.Player.Exp, GameData.Player.GetFocusAward));
		Assert.False(canvas.On("aw") || canvas.On("btn"));
		Assert.True(Runs());
		// A second claim after success adds no exp, and the three claims leave three distinct
		// messages.
		f.OpenWindow(); f.GetAward(c);
		Assert.Equal(e, GameData.Player.Exp);
		Assert.Equal(3, Messages(canvas).Distinct().Count());
	}

	static readonly string[] RecordPaths = { "vw/quwei", "vw/chuangyi", "fw/quwei", "fw/chuangyi", "fw/yishu" };
	ShowDevResult v; DevFinish f;
	void Results()
	{
		v = Add<ShowDevResult>(canvas, "v"); v.UI_showDevResult = Window("vw", "quwei/Text", "chuangyi/Text");
		v.chooseArt = Add<ChooseArt>(canvas, "a"); v.chooseArt.UI_chooseArt = Window("art");
		f = Add<DevFinish>(canvas, "f"); f.UI_devFinish = Window("fw", "quwei/Text", "chuangyi/Text", "yishu/Text");
		// Each result field starts with a hidden Record marker.
		foreach (var r in RecordPaths) Obj(canvas, r + "/Record", false);
		Host.Frame(.1f);
	}

	[Fact]
	public void ResultWindows()
	{
		Results();
		var d = Add<ShowDesignResult>(canvas, "d"); d.UI_showDesignResult = Window("dw", "quwei/Text", "chuangyi/Text");
		var o = Add<GameOver>(canvas, "o"); o.UI_gameOver = Window("ow", "txt_tip");
		var w = Add<Win>(canvas, "w"); w.UI_Win = Window("ww");
		(Action, Action, string)[] all = {
			(() => d.OpenWindow("q", "c"), d.CloseWindow, "dw"),
			(() => v.OpenWindow("q", "c", 0, 0), v.CloseWindow, "vw"),
			(() => f.OpenWindow("q", "c", "y", 0, 0, 0), f.CloseWindow, "fw"),
			(() => o.OpenWindow("q"), o.CloseWindow, "ow"),
			(w.OpenWindow, w.CloseWindow, "ww") };
		// Each window pauses game time while open and lets it run again once closed.
		foreach (var (op, cl, n) in all)
		{
			op(); Assert.True(canvas.On(n)); Assert.False(Runs());
			cl(); Assert.False(canvas.On(n)); Assert.True(Runs());
		}
		// Expected text order: design q and c, view q and c, finish q, c and y, then game over q.
		Assert.Equal("qcqcqcyq", string.Concat(RecordPaths.Prepend("dw/chuangyi").Prepend("dw/quwei").Select(p => Read(canvas, p + "/Text")).Append(Read(canvas, "ow/txt_tip"))));
		// The ChooseArt panel wired to ShowDevResult is active once the loop ends.
		Assert.True(canvas.On("art"));
	}

	[Fact]
	public void ResultRecords()
	{
		Results();
		bool[] Rec() => RecordPaths.Select(p => canvas.On(p + "/Record")).ToArray();
		// A value of 1 shows that field's Record marker and 2 hides it; closing both windows hides
		// every marker.
		v.OpenWindow("", "", 1, 2); f.OpenWindow("", "", "", 2, 1, 1);
		Assert.Equal(new[] { true, false, false, true, true }, Rec());
		v.CloseWindow(); f.CloseWindow();
		Assert.DoesNotContain(true, Rec());
	}

	[Fact]
	public void Blur()
	{
		var cam = Obj(null, "cam").gameObject; cam.AddComponent<Camera>();
		var b = cam.AddComponent<BlurScript>(); b.enabled = false;
		// Any active UI_Blur panel enables BlurScript at once. Disabling waits about 0.1 s with no
		// panel active, and activating another panel within that time keeps it on.
		var p = new[] { Add<UI_Blur>(canvas, "p1", false).gameObject, Add<UI_Blur>(canvas, "p2", false).gameObject };
		p[0].SetActive(true);
		Assert.True(b.enabled);
		p[1].SetActive(true); p[0].SetActive(false); Host.Frame(.5f);
		p[1].SetActive(false); p[0].SetActive(true); Host.Frame(.5f);
		Assert.True(b.enabled);
		p[0].SetActive(false); Host.Frame(.05f);
		Assert.True(b.enabled);
		Host.Frame(.05f);
		Assert.False(b.enabled);
	}

	[Fact]
	public void NetRequest()
	{
		var n = canvas.Find("UI_NetRequest").gameObject; Host.Frame(.5f);
		// A second ShowNetRequestTip restarts the wait, so x stays up through 5.5 s and is hidden
		// by 6 s; CloseNetRequestTip hides the tip at once.
		GameLogic.ShowNetRequestTip("w"); Frames(4, .5f);
		GameLogic.ShowNetRequestTip("x"); Frames(5.5f, .5f);
		Assert.True(n.activeSelf);
		Assert.Equal("x", Read(n.transform, "tip"));
		Host.Frame(.5f);
		Assert.False(n.activeSelf);
		GameLogic.ShowNetRequestTip("y"); GameLogic.CloseNetRequestTip();
		Assert.False(n.activeSelf);
	}
}
