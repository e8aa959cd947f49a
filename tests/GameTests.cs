/*
 * Checks game-wide behaviour through GameLogic and small components: saving on quit and reloading,
 * pausing of world time, the click sound, language labels and the animation-end handler.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Scene
{
    [Fact]
    public void GameStartAndQuitSave()
    {
        GameData.Player.Name = "Acme";
        GameData.Player.Role = 1;
        MakeGame(Obj(null, "Canvas"));
        // Half a second of play; after quitting and resetting the host the menu offers menu2, and
        // loading restores name, role, money and the 0.5 s world time.
        Host.Frame(0.5f);
        Assert.Equal("yes", PlayerPrefs.GetString("DearPlayer"));
        GameData.Player.Money = 7;
        Host.Quit();
        Host.Reset();
        Menu m = MenuTests.Build();
        Assert.True(m.menu2.On());
        Assert.False(m.menu1.On());
        GameData.Load();
        Assert.Equal("Acme", GameData.Player.Name);
        Assert.Equal(1, GameData.Player.Role);
        Assert.Equal(7, GameData.Player.Money);
        Assert.Equal(0.5, GameData.World.Time, 3);
    }

    [Fact]
    public void WorldTimeHeldAndResumed()
    {
        MakeGame(Obj(null, "Canvas"));
        Frames(0.5f);
        double t = GameData.World.Time;
        Assert.Equal(0.5, t, 3);
        // Pauses nest: two pauses need two continues, extra continues build no credit because one
        // later pause still holds time, and Resume clears any number of pauses.
        GameLogic.WorldTimePause();
        GameLogic.WorldTimePause();
        GameLogic.WorldTimeContinue();
        Frames(0.3f);
        Assert.Equal(t, GameData.World.Time);
        GameLogic.WorldTimeContinue();
        GameLogic.WorldTimeContinue();
        GameLogic.WorldTimePause();
        Frames(0.3f);
        Assert.Equal(t, GameData.World.Time);
        GameLogic.WorldTimePause();
        GameLogic.Resume();
        Frames(0.2f);
        Assert.Equal(t + 0.2, GameData.World.Time, 3);
    }

    static ClickSound Btn()
    {
        ClickSound s = Add<ClickSound>(null, "btn");
        s.gameObject.AddComponent<Button>();
        s.gameObject.AddComponent<AudioSource>();
        s.sound = new AudioClip { name = "click" };
        Host.Frame(0.02f);
        return s;
    }

    [Fact]
    public void ClickPlaysSound()
    {
        Btn().GetComponent<Button>().onClick.Invoke();
        PlayerPrefs.SetString("SoundOn", "no");
        // With SoundOn set to no the second button plays nothing, so only one PlayOneShot is
        // logged.
        Btn().GetComponent<Button>().onClick.Invoke();
        Assert.Equal(new[] { "AudioSource.PlayOneShot click" }, Host.Log);
    }

    [Fact]
    public void LabelShowsText()
    {
        LanguageBase.SetLanguage(4);
        Text a = Txt(null, "a"), b = Txt(null, "b");
        // Each Language component is expected to fill its Text with the string for its id in
        // language 4.
        a.gameObject.AddComponent<Language>().uiString_id = 499;
        b.gameObject.AddComponent<Language>().uiString_id = 500;
        Host.Frame(0.02f);
        Assert.Equal(LanguageBase.GetString(499), a.text);
        Assert.Equal(LanguageBase.GetString(500), b.text);
        Assert.NotEqual("", b.text);
    }

    [Fact]
    public void AnimationEndPlaysNumber()
    {
        GameLogic g = MakeGame(Obj(null, "Canvas"));
        Obj(g.numAni, "exp", false);
        Obj(g.numAni, "money", false);
        Animator a = Add<Animator>(null, "a");
        // Ending a money animation hides the animator's object and shows only the money number.
        new AniFinishEvent { anitype = "money" }.OnStateExit(a, default, 0);
        Assert.False(a.transform.On());
        Assert.True(g.numAni.On("money"));
        Assert.False(g.numAni.On("exp"));
    }

    [Fact]
    public void AnimationEndQuiltAndOther()
    {
        GameLogic g = MakeGame(Obj(null, "Canvas"));
        Obj(g.numAni, "other", false);
        RoleAni r = Add<RoleAni>(null, "role");
        r.beizi = Obj(r.transform, "beizi", false);
        Host.Frame(0.02f);
        Animator a = Add<Animator>(null, "a"), b = Add<Animator>(null, "b");
        // role_worktosleep shows the quilt object beizi and leaves its animator active, while
        // other hides its animator and shows no number.
        new AniFinishEvent { anitype = "role_worktosleep" }.OnStateExit(a, default, 0);
        new AniFinishEvent { anitype = "other" }.OnStateExit(b, default, 0);
        Assert.True(r.beizi.On() && a.transform.On());
        Assert.False(b.transform.On() || g.numAni.On("other"));
    }
}
