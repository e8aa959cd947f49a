/*
 * Tests two upgrade windows on the game canvas: UpgradeBackType, which fills setting and genre
 * cards from templates, and UpgradeSkill, with twenty fixed skill items spread over four tabs.
 * Cards and Skills build each window by path and wire the controller to the game's system message
 * and exp text. They then run one 0.1 s frame before a test opens the window. A successful upgrade
 * spends exp at once and shows the doing message, and the success message arrives only after
 * roughly three seconds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UpgradeTests : Scene
{
    Transform canvas, ui;
    GameLogic g;
    GameData.PlayerData p;
    static string S(int id) => LanguageBase.GetString(id);
    bool On(string path) => ui.On(path);
    /// <summary>
    /// True when the window is active, path a shows and path b is hidden; this is how the tests
    /// tell which tab or button is selected.
    /// </summary>
    bool Shown(string a, string b) => ui.gameObject.activeSelf && On("window/" + a) && !On("window/" + b);
    string[] Msgs => Messages(canvas);

    public UpgradeTests()
    {
        p = GameData.Player;
        canvas = new GameObject("Canvas").transform;
        g = MakeGame(canvas);
    }

    UpgradeBackType Cards()
    {
        ui = Obj(canvas, "upgrade", false);
        Obj(ui, "btn_back", false);
        foreach (string k in new[] { "back", "type" })
        {
            // Each grid gets an inactive template with ID -99 and the texts a card fills in. Items
            // counts only active children, so the template is never read as a card.
            Transform t = Template(Obj(ui, "window/scroll_" + k + "/grid"), k, "money", "toplevel", "desc", "icon/name", "icon/level");
            Add<Image>(t, "icon");
            Add<OptionData>(t, "Button");
            Obj(ui, "window/btn_" + k + "/Image");
        }
        var u = Add<UpgradeBackType>(canvas, "ctl");
        u.UI_upgradeBackType = ui;
        u.systemMsg = g.sysmsg;
        // money is wired to the game's exp text, so spent exp shows there.
        u.money = g.exp;
        Host.Frame(0.1f);
        return u;
    }

    Transform[] Items(string k) => Obj(ui, "window/scroll_" + k + "/grid").Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray();
    static string[] Card(Transform c) => new[] { Read(c, "icon/level"), Read(c, "money"), Read(c, "desc") };
    static GameObject Btn(Transform c) => c.Find("Button").gameObject;

    [Fact]
    public void UpgradesASetting()
    {
        var u = Cards();
        p.Exp = 250;
        // Level 4 on the fourth setting makes its card show -- instead of a cost, while the second
        // card shows ??? and hides its button.
        p.GameBackLevel[3] = 4;
        u.OpenWindow(1);
        Assert.True(Shown("scroll_back", "scroll_type") && Shown("btn_back/Image", "btn_type/Image"));
        Transform[] c = Items("back");
        Assert.Equal(new[] { S(100), S(101), S(102), S(103) }, c.Select(t => Read(t, "icon/name")));
        Assert.Equal("back", c[0].Find("icon").GetComponent<Image>().sprite.name);
        // The first card costs 200 at Lv.1 and 400 once it reaches Lv.2.
        Assert.Equal(new[] { "Lv.1", "200", S(503) + "15%" + string.Format(S(501), "10") }, Card(c[0]));
        Assert.Equal(new[] { "???", S(502), "--" }, new[] { Read(c[1], "money"), Read(c[1], "toplevel"), Read(c[3], "money") });
        Assert.False(Btn(c[1]).activeSelf);
        Frames(0.5f);
        Assert.True(On("btn_back"));
        // Paying 200 out of 250 leaves 50 exp and raises that setting to level 2.
        u.UpgradeBack(Btn(c[0]));
        Assert.Equal(new[] { 50, 2 }, new[] { p.Exp, p.GameBackLevel[0] });
        Assert.Equal(new[] { "50", S(505) }, new[] { g.exp.text, Read(g.doingMsg, "msg") });
        Assert.True(g.doingMsg.gameObject.activeSelf);
        // Message 506 appears between 2.8 s and 3.1 s, at the same moment the doing message hides
        // and the card refreshes.
        Host.Frame(2.8f);
        Assert.Empty(Msgs);
        Host.Frame(0.3f);
        Assert.False(g.doingMsg.gameObject.activeSelf);
        Assert.Equal(new[] { S(506) }, Msgs);
        Assert.Equal(new[] { "Lv.2", "400" }, Card(Items("back")[0]).Take(2));
    }

    [Fact]
    public void GenreCardsAndTooLittleExp()
    {
        var u = Cards();
        // A genre at level 4 shows -- and no button, and one at level 0 shows ???. 150 exp is
        // below the 200 cost at Lv.1, so message 504 appears and nothing changes.
        p.GameTypeLevel = new[] { 1, 4, 0, 1 };
        p.Exp = 150;
        u.OpenWindow(2);
        Assert.True(Shown("scroll_type", "scroll_back"));
        Transform[] c = Items("type");
        Assert.Equal(new[] { "Lv.4", "--", S(503) + "30%", "???" }, Card(c[1]).Append(Read(c[3], "money")));
        Assert.False(Btn(c[1]).activeSelf);
        u.UpgradeType(Btn(c[0]));
        Assert.Equal(new[] { S(504) }, Msgs);
        Assert.Equal(new[] { 150, 1 }, new[] { p.Exp, p.GameTypeLevel[0] });
        p.Exp = 200;
        u.UpgradeType(Btn(c[0]));
        Host.Frame(3.1f);
        Assert.Equal(S(506), Msgs[1]);
        Assert.Equal("Lv.2", Card(Items("type")[0])[0]);
        // Closing leaves no active cards in the grid.
        u.CloseWindow();
        Host.Frame(0.1f);
        Assert.Empty(Items("type"));
        Assert.False(ui.gameObject.activeSelf || On("btn_back"));
    }

    UpgradeSkill Skills()
    {
        ui = Obj(canvas, "skill", false);
        string[] tabs = { "design", "program", "art", "other" };
        // k / 5 picks the tab and k % 5 the slot: the first slot in each tab is named skill and
        // the rest s1 to s19, so IDs 0, 5, 10 and 15 head their tabs.
        for (int k = 0; k < 20; k++)
        {
            Transform it = Obj(ui, "window/" + tabs[k / 5] + "/" + (k % 5 == 0 ? "skill" : "s" + k));
            it.gameObject.AddComponent<OptionData>().ID = k;
            it.gameObject.AddComponent<Image>();
            Txt(it, "skillname");
            Obj(ui, "window/" + tabs[k / 5] + "/img_sel_skill");
            Obj(ui, "window/btn_" + tabs[k / 5] + "/img_sel_type");
        }
        Txt(ui, "window/learn/cost/Text");
        Txt(ui, "window/desc");
        var s = Add<UpgradeSkill>(canvas, "ctl");
        s.UI_upgradeSkill = ui;
        s.systemMsg = g.sysmsg;
        s.money = g.exp;
        Host.Frame(0.1f);
        return s;
    }

    /// <summary>
    /// Learn returns whether the learn panel shows, its cost text and the description.
    /// </summary>
    string[] Learn() => new[] { On("window/learn") + "", Read(ui, "window/learn/cost/Text"), Read(ui, "window/desc") };

    [Fact]
    public void LearnsASkill()
    {
        var s = Skills();
        // Skill 1 is already learned, so its sprite is skill_learned and selecting it hides the
        // learn panel.
        p.Skill[1] = 1;
        p.Exp = 200;
        s.OpenWindow(0);
        Transform tab = ui.Find("window").Find("design");
        Assert.True(Shown("design", "art") && Shown("btn_design/img_sel_type", "btn_art/img_sel_type"));
        Assert.Equal(new[] { "skill", "skill_learned", "skill" }, new[] { "skill", "s1", "s2" }.Select(n => tab.Find(n).GetComponent<Image>().sprite.name));
        // Opening tab 0 selects skill 0, with a cost of 50 and description 220.
        Assert.Equal(new[] { "True", "50", S(220) }, Learn());
        s.SelectSkill(tab.Find("s1").gameObject);
        Assert.Equal(new[] { "False", "50", S(221) }, Learn());
        s.SelectSkill(tab.Find("s2").gameObject);
        // Skill 2 costs 150, so learning it leaves 50 of the 200 exp.
        Assert.Equal(new[] { "True", "150", S(222) }, Learn());
        s.Upgrade();
        Assert.Equal(new[] { 50, 1 }, new[] { p.Exp, p.Skill[2] });
        Assert.Equal(new[] { "50", S(507) }, new[] { g.exp.text, Read(g.doingMsg, "msg") });
        Host.Frame(3.1f);
        Assert.Equal(new[] { S(508) }, Msgs);
        Assert.False(g.doingMsg.gameObject.activeSelf || On("window/learn"));
        Assert.Equal("skill_learned", tab.Find("s2").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void ArtSkillsNeedExpAndEndWith509()
    {
        var s = Skills();
        p.Exp = 40;
        s.OpenWindow(0);
        // Opening tab 2 after tab 0 switches to art and selects skill 10. With 40 exp it fails
        // with 504, while 50 exp is exactly enough and ends on 509 rather than 508.
        s.OpenWindow(2);
        Assert.True(Shown("art", "design") && Shown("btn_art/img_sel_type", "btn_design/img_sel_type"));
        s.Upgrade();
        Assert.Equal(new[] { S(504) }, Msgs);
        Assert.Equal(new[] { 40, 0 }, new[] { p.Exp, p.Skill[10] });
        p.Exp = 50;
        s.Upgrade();
        Host.Frame(3.1f);
        Assert.Equal(S(509), Msgs[1]);
        Assert.Equal(new[] { 0, 1 }, new[] { p.Exp, p.Skill[10] });
    }
}
