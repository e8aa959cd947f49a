/*
 * Tests the list windows GameList, MarketGameList, News and ShowGrade on a shared panel P. Release
 * saves games as JSON records under Game1, Game2 and so on, with their ids in GameIds. The
 * assertions expect Cols to read a grid column by column, every name first, then every next field.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using M = GameConfig.Market;

public class ListTests : Scene
{
	Transform canvas, p, top, all;
	static readonly string[] RowFields = { "name", "user", "grade", "earning" }, InfoFields = "txt_name,txt_back/Text,txt_gametype/Text,txt_devtype/Text,txt_platform/Text,txt_grade/Text,txt_earing/Text,txt_score/score_0,txt_score/score_1,txt_score/score_2,txt_player/player_0".Split(',');
	public ListTests() { canvas = Obj(null, "Canvas"); Obj(canvas, "mobile"); p = Obj(canvas, "P", false); Obj(p, "btn_back", false); }

	static void Release(params int[] e)
	{
		// Record i gets fields derived from i: i = 3 gives G4 with background 3, type 0, device
		// type 0, platform 1, scores 3, 6, 9, 10 players and grade g3, which is what its info
		// panel shows.
		for (int i = 0; i < e.Length; i++)
			PlayerPrefs.SetString("Game" + (i + 1), JsonMapper.ToJson(new GameData.GameRecord { Name = "G" + (i + 1), Earnings = e[i], PlayerNum = i + 7, Back = i % 4, Type = 3 - i % 4, DevType = i % 3, Platform = i % 2, Scores = new[] { i, 2 * i, 3 * i }, Grade = new[] { "g" + i, "", "", "", "" } }));
		PlayerPrefsX.SetIntArray("GameIds", Enumerable.Range(1, e.Length).ToArray());
	}
	string[] Info(IEnumerable<string> f) { var i = Obj(p, "window/gameinfo/img_info"); foreach (var s in f) if (i.At(s) == null) Txt(i, s); return f.Select(x => Read(i, x)).ToArray(); }
	Transform Grid(string s, params string[] t) { var g = Obj(p, "window/" + s + "/grid"); Template(g, "game", t); return g; }
	static string L(int id) => LanguageBase.GetString(id);

	GameList GL()
	{
		var gl = Add<GameList>(canvas, "gl"); gl.UI_gamelist = p;
		foreach (var s in new[] { "btn_top10/Image", "btn_all/Image", "Tip" }) Obj(p, "window/" + s);
		top = Grid("scroll", RowFields); all = Grid("scroll_all", RowFields);
		Obj(p, "window/gameinfo", false); Info(InfoFields);
		Host.Frame(.1f);
		return gl;
	}

	[Fact]
	public void GameListTopAllInfo()
	{
		Release(50, 300, 100, 200);
		// Current game G3 is left out: top lists G2, G4, G1 by earnings 300, 200, 50, and all
		// lists the rest by id descending.
		GameData.Player.cur_GameId = 3;
		var gl = GL();
		gl.OpenWindow(1); Host.Frame(.1f);
		Assert.Equal(new[] { "G2", "G4", "G1", "8", "10", "7", "g1", "g3", "g0", "300", "200", "50" }, top.Cols(RowFields));
		// Child 0 is the row template, so child 2 is the second row, G4.
		gl.OpenGameInfo(top.GetChild(2).gameObject);
		Assert.True(p.On("window/gameinfo"));
		Assert.Equal(new[] { "G4", L(103), L(110), L(120), L(151), "g3", "200", "3", "6", "9", "10" }, Info(InfoFields));
		gl.OpenWindow(0); Host.Frame(.1f);
		Assert.Equal(new[] { "G4", "G2", "G1" }, all.Cols("name"));
		Assert.Empty(top.Items());
		// Switching tabs empties the top grid and flips which scroll and tab image are active.
		Assert.Equal(new[] { false, true, false, true }, new[] { "scroll", "scroll_all", "btn_top10/Image", "btn_all/Image" }.Select(s => p.On("window/" + s)));
	}

	[Fact]
	public void GameListEmptyTop10Close()
	{
		var gl = GL();
		// With no records the tip shows, and the back button only after half a second.
		gl.OpenWindow(1); Frames(.4f);
		Assert.True(p.On("window/Tip"));
		Assert.False(p.On("btn_back"));
		Host.Frame(.1f);
		Assert.True(p.On("btn_back"));
		Release(Enumerable.Range(1, 12).ToArray());
		GameData.Player.cur_GameId = 1;
		gl.OpenWindow(1); gl.OpenWindow(2); Host.Frame(.1f);
		// Earnings equal ids, so with G1 current the top ten are G12 down to G3, while all shows
		// the other eleven.
		Assert.Equal(Enumerable.Range(3, 10).Reverse().Select(i => "G" + i), top.Cols("name"));
		Assert.False(p.On("window/Tip"));
		gl.OpenWindow(0); Host.Frame(.1f);
		Assert.Equal(11, all.Items().Count());
		gl.CloseWindow(); Host.Frame(.1f);
		Assert.False(p.gameObject.activeSelf || p.On("btn_back"));
		// Closing removes every row but the template.
		Assert.Equal((1, 1), (top.childCount, all.childCount));
	}

	[Fact]
	public void MarketRanks()
	{
		// In o, ~k stands for fixed market entry k and a positive n for released game Gn; ~0 is
		// -1, so i > 0 tells them apart, and o gives the expected row order.
		int[] o = { ~0, 1, ~1, ~2, 2, ~3, ~4, ~5, ~6, 3 }, e = { 100000, 50000, 8000 };
		Release(e);
		GameData.Player.Name = "Acme";
		var m = Add<MarketGameList>(canvas, "m"); m.UI_gamelist = p;
		var g = Grid("scroll", "order", "name", "company", "earning");
		Obj(g.Find("game"), "btn_share", false);
		var f = new[] { InfoFields[0], InfoFields[1], InfoFields[2], "txt_company/Text", InfoFields[6] };
		Info(f);
		Host.Frame(.1f);
		m.OpenWindow(); Host.Frame(.1f);
		Assert.Equal(o.Select(i => i > 0 ? "G" + i : M.Name[~i]).Concat(o.Select(i => i > 0 ? "Acme" : M.Company[~i])).Concat(o.Select(i => "" + (i > 0 ? e[i - 1] : M.Earning[~i]))).Concat(Enumerable.Range(1, 10).Select(i => "" + i)), g.Cols("name", "company", "earning", "order"));
		// Only the player's own games show btn_share.
		Assert.Equal(o.Select(i => i > 0), g.Items().Select(c => c.On("btn_share")));
		Assert.False(canvas.On("mobile"));
		m.OpenGameInfo(g.GetChild(1).gameObject);
		Assert.Equal(new[] { M.Name[0], L(101), L(111), M.Company[0], "120000" }, Info(f));
		m.OpenGameInfo(g.GetChild(2).gameObject);
		// G1 has background 0 and type 3, so texts 100 and 113, and the player's name as company.
		Assert.Equal(new[] { "G1", L(100), L(113), "Acme", "100000" }, Info(f));
		m.CloseWindow(); Host.Frame(.1f);
		Assert.Equal(1, g.childCount);
	}

	[Fact]
	public void NewsNewestFirst()
	{
		GameData.World.News.AddRange(new[] { "a", "b", "c" });
		var n = Add<News>(canvas, "n"); n.UI_news = p;
		var g = Obj(p, "window/scroll/grid");
		Obj(Template(g, "news", "Text"), "new", false);
		Host.Frame(.1f);
		n.OpenWindow(); Host.Frame(.1f);
		// Newest news first, and only the newest row is marked new.
		Assert.Equal(new[] { "c", "b", "a" }, g.Cols("Text"));
		Assert.Equal(new[] { true, false, false }, g.Items().Select(c => c.On("new")));
		Assert.False(canvas.On("mobile"));
		n.CloseWindow(); Host.Frame(.1f);
		Assert.Equal(1, g.childCount);
		Assert.False(p.gameObject.activeSelf);
	}

	[Fact]
	public void GradesAndBadges()
	{
		MakeGame(canvas);
		var s = Add<ShowGrade>(canvas, "s"); s.UI_showGrade = p;
		var r = Enumerable.Range(0, 4).Select(i => "window/img_back/publish" + i + "/").ToArray();
		// Odd recommend badges start shown, the opposite of the expected result, so the check
		// proves ShowGrade sets them: nonzero PlatformRecmmend entries show.
		for (int i = 0; i < 4; i++) { Txt(p, r[i] + "name"); Txt(p, r[i] + "grade"); Obj(p, r[i] + "recommend", i % 2 == 1); }
		Txt(p, "window/averageGrade/grade");
		var pl = GameData.Player;
		pl.cur_GameScores = new[] { 90, 70, 50 };
		pl.cur_GameBack = 2; pl.GameBackLevel[2] = 4; pl.cur_GameType = 1;
		GameData.World.PlatformRecmmend = new[] { 1, 0, 2, 0 };
		Host.Frame(.1f);
		s.OpenWindow();
		double t = GameData.World.Time;
		Host.Frame(.1f);
		// World time stands still while the grade window is open and runs again after closing.
		Assert.Equal(t, GameData.World.Time);
		// The average 9.1 equals the mean of the four grades, 36.4 / 4.
		Assert.Equal(new[] { 9.8, 8.8, 10, 7.8, 9.1 }.Select(x => x.ToString("f1")), r.Select(x => x + "grade").Append("window/averageGrade/grade").Select(x => Read(p, x)));
		Assert.Equal(GameConfig.Publish.Name.Select(L), r.Select(x => Read(p, x + "name")));
		Assert.Equal(new[] { true, false, true, false }, r.Select(x => p.On(x + "recommend")));
		s.CloseWindow(); Host.Frame(.1f);
		Assert.True(GameData.World.Time > t);
		Assert.False(p.gameObject.activeSelf);
	}
}
