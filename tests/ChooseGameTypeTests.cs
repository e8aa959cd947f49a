/*
 * Drives ChooseGameType through a hand-built choose window, opening its windows by number (0
 * summary, 1 background, 2 type, 3 device type, 4 trait points, 5 name) and checking the texts,
 * colours, system messages and GameData.Player fields it writes. All tests share GameData.Player
 * through p, so the values set beforehand decide what the summary shows.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChooseGameTypeTests : Scene
{
    Transform canvas, ui, w;
    ChooseGameType c;
    GameData.PlayerData p;
    static string S(int id) => LanguageBase.GetString(id);
    /// <summary>
    /// Summary texts under img_choice, in the order the assertions list them: background, type,
    /// device type, platform, name, then the three trait values.
    /// </summary>
    static string[] Sum = "txt_back/back txt_gametype/gametype txt_devtype/devtype txt_platform/platform txt_name trait/Image0/txt_0 trait/Image1/txt_1 trait/Image2/txt_2".Split(' ');
    static string[] Tr = "trait_0 trait_1 trait_2 txt_left".Split(' ');
    string R(string path) => Read(w, "img_choice/" + path);

    public ChooseGameTypeTests()
    {
        p = GameData.Player;
        canvas = new GameObject("Canvas").transform;
        ui = Obj(canvas, "choose", false);
        w = Obj(ui, "window");
        Obj(ui, "btn_back", false);
        foreach (string s in Sum) Txt(w, "img_choice/" + s);
        foreach (string k in new[] { "back", "gametype", "devtype" })
            Template(Obj(w, "choices/scroll_" + k + "/grid"), k, "name", k == "devtype" ? "desc" : "level");
        foreach (string s in Tr) Txt(w, "traitPoints/" + s + "/num");
        Obj(w, "traitPoints", false);
        Obj(w, "createname", false);
        c = Add<ChooseGameType>(canvas, "ctl");
        c.UI_chooseGameType = ui;
        c.sysmsg = Program.MakeSystemMsg(canvas);
        Host.Frame(0.1f);
    }

    /// <summary>
    /// Counts only active children, so after a choice the test expects none left.
    /// </summary>
    Transform[] Items(string s) => Obj(w, "choices/scroll_" + s + "/grid").Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray();
    string[] Nums() => Tr.Select(s => Read(w, "traitPoints/" + s + "/num")).ToArray();
    Text Input(string s) { Text t = Txt(canvas, "input"); t.text = s; return t; }

    [Fact]
    public void SetsUpANewTitle()
    {
        // Index 1 everywhere, so the summary expects ids 101, 111, 121 and 151, each list's base
        // id plus the chosen index, and 493 for the empty name.
        p.cur_sel_GameBack = p.cur_sel_GameType = p.cur_sel_GameDevType = GameData.World.Platform = 1;
        p.cur_GameTraitPoints = new[] { 2, 0, 1 };
        p.GameTypeLevel[2] = 1;
        // With two stored ids StartMaking is expected to give cur_GameId 3, one past their count
        // rather than past the largest id 9.
        PlayerPrefsX.SetIntArray("GameIds", new[] { 4, 9 });
        c.OpenWindow(0);
        Assert.Equal(new[] { S(101), S(111), S(121), S(151), S(493), "2", "0", "1" }, Sum.Select(R));
        Assert.False(ui.Find("btn_back").gameObject.activeSelf);
        Frames(0.5f);
        Assert.True(ui.Find("btn_back").gameObject.activeSelf);
        c.OpenWindow(1);
        Transform[] b = Items("back");
        Assert.Equal(new[] { S(100), S(101), S(102), S(103) }, b.Select(t => Read(t, "name")));
        Assert.Equal("Lv.1", Read(b[0], "level"));
        c.Select_GameBack(b[0].gameObject);
        Host.Frame(0.1f);
        Assert.Empty(Items("back"));
        c.OpenWindow(2);
        c.Select_GameType(Items("gametype")[2].gameObject);
        c.OpenWindow(3);
        Transform[] d = Items("devtype");
        Assert.Equal(S(127), Read(d[2], "desc"));
        c.Select_GameDevType(d[2].gameObject);
        Assert.Equal(new[] { S(100), S(112), S(122) }, Sum.Take(3).Select(R));
        c.OpenWindow(4);
        c.ChangeTraitPoint(2);
        c.ConfirmChangeTraitPoint();
        c.OpenWindow(5);
        c.CreateName(Input("Moon"));
        Assert.Equal("Moon", R("txt_name"));
        c.StartMaking();
        Assert.Equal(new[] { 0, 2, 2, 3 }, new[] { p.cur_GameBack, p.cur_GameType, p.cur_GameDevType, p.cur_GameId });
        // The starting {2, 0, 1} plus the one point added to trait 1.
        Assert.Equal(new[] { 2, 1, 1 }, p.cur_GameTraitPoints);
        Assert.Equal("Moon", p.cur_GameName);
        Assert.False(ui.gameObject.activeSelf);
        Assert.Equal(new[] { S(498) }, Messages(canvas));
    }

    [Fact]
    public void LockedEntriesAreGreyedAndRefused()
    {
        c.OpenWindow(0);
        System.Action<GameObject>[] pick = { c.Select_GameBack, c.Select_GameType };
        string[] s = { "back", "gametype" };
        for (int k = 0; k < 2; k++)
        {
            c.OpenWindow(k + 1);
            Transform[] b = Items(s[k]);
            // On a fresh player entry 3 is locked in both grids: its level reads 494, its image is
            // grey, and picking it only posts 495 or 496 while four rows stay.
            Assert.Equal(S(494), Read(b[3], "level"));
            Assert.Equal(new Color(0.66f, 0.66f, 0.66f), b[3].GetComponent<Image>().color);
            Assert.NotEqual(b[3].GetComponent<Image>().color, b[1].GetComponent<Image>().color);
            pick[k](b[3].gameObject);
            Host.Frame(0.1f);
            // Messages accumulate across the loop, so pass k checks message k.
            Assert.Equal(S(495 + k), Messages(canvas)[k]);
            Assert.Equal(4, Items(s[k]).Length);
        }
        Assert.Equal(0, p.cur_sel_GameBack + p.cur_sel_GameType);
        Assert.Equal(S(110), R("txt_gametype/gametype"));
    }

    [Fact]
    public void TraitPointsBoundedUntilConfirmed()
    {
        p.TraitPoint = 2;
        c.OpenWindow(4);
        c.ChangeTraitPoint(-1);
        // ChangeTraitPoint(n) adds a point to trait n-1 and -n removes one: -1 on an empty trait
        // does nothing, and with TraitPoint 2 the third +2 is refused.
        for (int i = 0; i < 3; i++) c.ChangeTraitPoint(2);
        Assert.Equal(new[] { "0", "2", "0", "0" }, Nums());
        c.ChangeTraitPoint(-2);
        Assert.Equal(new[] { "0", "1", "0", "1" }, Nums());
        // Closing without confirming keeps cur_GameTraitPoints unchanged, and reopening starts
        // from zeros with both points free.
        c.CloseWindow(4);
        Assert.Equal(new[] { 0, 0, 0 }, p.cur_GameTraitPoints);
        c.OpenWindow(4);
        Assert.Equal(new[] { "0", "0", "0", "2" }, Nums());
        c.ChangeTraitPoint(3);
        c.ConfirmChangeTraitPoint();
        Assert.Equal(new[] { 0, 0, 1 }, p.cur_GameTraitPoints);
        Assert.Equal("1", R("trait/Image2/txt_2"));
        Assert.False(w.Find("traitPoints").gameObject.activeSelf);
    }

    [Fact]
    public void StartMakingRefusesWhileWorkingAndNamesUntitled()
    {
        c.OpenWindow(0);
        c.CreateName(Input(""));
        Assert.Equal(S(493), R("txt_name"));
        // While IsWorking is 1 StartMaking posts 497, keeps the window open and leaves the name
        // empty; once it is 0 an empty name becomes text 475.
        p.IsWorking = 1;
        c.StartMaking();
        Assert.Equal(new[] { S(497) }, Messages(canvas));
        Assert.True(ui.gameObject.activeSelf);
        Assert.Equal("", p.cur_GameName);
        p.IsWorking = 0;
        c.StartMaking();
        Assert.Equal(S(475), p.cur_GameName);
        c.OpenWindow(0);
        Assert.Equal(S(493), R("txt_name"));
        c.CreateName(Input("Moon"));
        // An empty entry after a real name keeps the earlier name.
        c.CreateName(Input(""));
        Assert.Equal("Moon", R("txt_name"));
    }
}
