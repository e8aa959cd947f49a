/*
 * Drives the menu scene through Program.BuildMenu and checks, after one short frame, which panels
 * it shows, what it writes to PlayerPrefs and which engine calls Host.Log records. Every test
 * inherits the Scene constructor, so prefs, the host log and the saved game start empty. Prefs set
 * before Build act as an existing save, while prefs set after it only affect later calls. The flow
 * tests call menu methods in sequence and read back messages, panel states and scene loads,
 * advancing time with Host.Frame or Frames wherever the menu waits.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
    /// <summary>
    /// Advances one 0.02 s frame after building, so tests read the menu as it stands after its
    /// first frame rather than straight after construction.
    /// </summary>
    internal static Menu Build()
    {
        Menu m = Program.BuildMenu();
        Host.Frame(0.02f);
        return m;
    }

    /// <summary>
    /// While the window is open the tests skip this grid's first child to reach the language
    /// entries; after closing, only the child named lan is left.
    /// </summary>
    static Transform Grid(Menu m) { return Obj(m.LanguageUI, "window/scroll/grid"); }

    [Fact]
    public void StartShowsNewPlayerMenu()
    {
        // A stored language with no DearPlayer key still produces the new-player menu.
        PlayerPrefs.SetInt("Language", 2);
        Menu m = Build();
        Assert.True(m.menu1.On() && m.newplayerMsg.On() && m.title.On("text_name1"));
        Assert.False(m.menu2.On() || m.title.On("text_name2"));
        // With SoundOn unset, the camera's audio is played.
        Assert.Contains("AudioSource.Play Main Camera", Host.Log);
    }

    [Fact]
    public void StartReturningPlayerSoundOff()
    {
        PlayerPrefs.SetInt("Language", 3);
        // DearPlayer set to yes switches to menu2, and SoundOn set to no stops the camera's audio
        // instead of playing it.
        PlayerPrefs.SetString("DearPlayer", "yes");
        PlayerPrefs.SetString("SoundOn", "no");
        Menu m = Build();
        Assert.True(m.menu2.On() && m.title.On("text_name2"));
        Assert.False(m.menu1.On() || m.newplayerMsg.On() || m.title.On("text_name1"));
        Assert.Contains("AudioSource.Stop Main Camera", Host.Log);
        Assert.DoesNotContain("AudioSource.Play Main Camera", Host.Log);
    }

    [Fact]
    public void StartFallsBackToDeviceLanguage()
    {
        // CurrentUICulture is shared by the whole process, so the finally block restores it for
        // later tests; Scene turns off parallel test runs, so no other test sees the change
        // meanwhile.
        CultureInfo old = CultureInfo.CurrentUICulture;
        try
        {
            // Each culture is paired with the language number that Build is expected to write to
            // PlayerPrefs when no language is stored.
            foreach (var (cul, lang) in new[] { ("zh-TW", 2), ("zh-CN", 1), ("ja-JP", 4), ("fr-FR", 3) })
            {
                // The Scene reset is repeated by hand because the constructor runs once per test,
                // not once per culture.
                Host.Reset();
                PlayerPrefs.DeleteAll();
                CultureInfo.CurrentUICulture = new CultureInfo(cul);
                Menu m = Build();
                Assert.Equal(lang, PlayerPrefs.GetInt("Language"));
                // Languages 1 and 2 show the text_name1 title; languages 3 and 4 do not.
                Assert.Equal(lang < 3, m.title.On("text_name1"));
            }
        }
        finally { CultureInfo.CurrentUICulture = old; }
    }

    [Fact]
    public void NewCompanyEntersGame()
    {
        Menu m = Build();
        m.OpenNewGameUI();
        Text n = m.nameUI.Find("input").GetComponent<Text>();
        // An empty name is refused: the message with string id 500 appears, and both the name and
        // new-game panels stay open.
        m.CreateName(n);
        Assert.Equal(new[] { LanguageBase.GetString(500) }, Messages(m.transform.parent));
        Assert.True(m.nameUI.On() && m.newgameUI.On());
        Assert.False(m.roleUI.On());
        n.text = "Acme";
        m.CreateName(n);
        Assert.Equal("Acme", GameData.Player.Name);
        Assert.False(m.nameUI.On());
        Assert.True(m.roleUI.On());
        Assert.Equal(LanguageBase.GetString(130), Read(m.roleUI, "role_0/name"));
        Assert.Equal(LanguageBase.GetString(131), Read(m.roleUI, "role_1/name"));
        m.SelectRole(1);
        Assert.Equal(1, GameData.Player.Role);
        Assert.True(m.transform.parent.On("changescene"));
        // The scene load waits about a second after SelectRole: after nine 0.1 s frames nothing is
        // loaded, and after the tenth the game scene is requested.
        Frames(0.9f);
        Assert.DoesNotContain("LoadSceneAsync game", Host.Log);
        Frames(0.1f);
        Assert.Contains("LoadSceneAsync game", Host.Log);
    }

    [Fact]
    public void RestartWipesOnSixthClick()
    {
        Menu m = Build();
        LanguageBase.SetLanguage(3);
        PlayerPrefs.SetString("SoundOn", "no");
        PlayerPrefs.SetString("review_v2", "ok");
        GameData.Player.Name = "Old";
        GameData.Save();
        // Each of the first five calls shows a countdown built from string 499 with 5, 4, 3, 2, 1
        // and leaves the save untouched.
        for (int i = 0; i < 5; i++) m.Restart();
        Assert.Equal(new[] { 5, 4, 3, 2, 1 }.Select(k => string.Format(LanguageBase.GetString(499), k)), Messages(m.transform.parent));
        Assert.False(m.newgameUI.On());
        Assert.Equal("Old", GameData.Player.Name);
        // The sixth call wipes the player save and reopens new-game without adding a message. It
        // keeps the language, sound and review prefs, and sets DearPlayer to an empty string
        // rather than deleting it.
        m.Restart();
        Assert.Equal(5, Messages(m.transform.parent).Length);
        Assert.True(m.newgameUI.On());
        Assert.Equal("", GameData.Player.Name);
        Assert.False(PlayerPrefs.HasKey("Player"));
        Assert.True(PlayerPrefs.HasKey("DearPlayer"));
        Assert.Equal("", PlayerPrefs.GetString("DearPlayer"));
        Assert.Equal(3, PlayerPrefs.GetInt("Language"));
        Assert.Equal("no", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("ok", PlayerPrefs.GetString("review_v2"));
        // Reloading shows that the wipe reached the stored save, not only the in-memory player.
        GameData.Load();
        Assert.Equal("", GameData.Player.Name);
    }

    [Fact]
    public void LanguageWindowSelects()
    {
        Menu m = Build();
        LanguageBase.SetLanguage(1);
        m.OpenLanguageUI();
        // Skip(1) drops the first grid child, leaving one entry per language with IDs 1 to 4.
        Transform[] items = Grid(m).Cast<Transform>().Skip(1).ToArray();
        Assert.True(m.LanguageUI.On());
        Assert.Equal(new[] { 1, 2, 3, 4 }, items.Select(t => t.GetComponent<OptionData>().ID));
        Assert.Equal("English", Read(items[2], "name"));
        Assert.Equal(4, items.Select(t => Read(t, "name")).Distinct().Count());
        Assert.All(items, t => Assert.True(t.On()));
        m.SelectLanguage(items[3].gameObject);
        // One frame is enough to store language 4, request the menu scene and reduce the grid back
        // to lan.
        Host.Frame(0.02f);
        Assert.Equal(4, PlayerPrefs.GetInt("Language"));
        Assert.Contains("LoadSceneAsync menu", Host.Log);
        Assert.False(m.LanguageUI.On());
        Assert.Equal(new[] { "lan" }, Grid(m).Cast<Transform>().Select(t => t.name));
    }

    [Fact]
    public void SceneButtonsLoad()
    {
        Menu m = Build();
        // Score logs an OpenURL call, and ReloadScene, EnterGame and Restart with SceneName level2
        // load menu, game and level2 in that order.
        m.Score();
        m.ReloadScene();
        // A null parent makes the button a standalone object.
        Button_Click b = Add<Button_Click>(null, "btn");
        b.ButtonClick_EnterGame();
        b.SceneName = "level2";
        b.ButtonClick_Restart();
        Assert.Contains(Host.Log, l => l.StartsWith("OpenURL itms-apps://"));
        Assert.Equal(new[] { "menu", "game", "level2" }, Host.Log.Where(l => l.StartsWith("Load")).Select(l => l.Split(' ')[1]));
    }
}
