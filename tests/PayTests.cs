/*
 * Checks the pay window that turns experience into money. The constructor gives the player 200 exp
 * and builds the game canvas with its exp and money texts. It then lays out the exchange panel by
 * path with the texts PayUI writes to, and gives PayUI one 0.1 s frame before any test runs. Tests
 * drive OpenWindow, the slider, OnExchange, Exchange and CloseWindow, and read the numbers back
 * through Nums.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PayTests : Scene
{
    Transform canvas, ui, x;
    GameLogic g;
    Slider sl;
    PayUI pay;
    GameData.PlayerData p;
    static string S(int id) => LanguageBase.GetString(id);
    /// <summary>
    /// Current exp and money as the exchange panel shows them.
    /// </summary>
    string[] Nums() => new[] { Read(x, "exp/num"), Read(x, "money/num") };

    public PayTests()
    {
        p = GameData.Player;
        p.Exp = 200;
        canvas = new GameObject("Canvas").transform;
        g = MakeGame(canvas);
        ui = Obj(canvas, "pay", false);
        Obj(ui, "btn_back", false);
        x = Obj(ui, "window/img_back/exchange");
        sl = Add<Slider>(x, "Slider");
        // Each name is a path below exchange, and each gets its own Text.
        foreach (string s in "tip exp/num exp/change exp/- money/num money/change money/+".Split(' ')) Txt(x, s);
        pay = Add<PayUI>(canvas, "ctl");
        pay.UI_Pay = ui;
        Host.Frame(0.1f);
    }

    [Fact]
    public void ExchangeHoldsTimeAndPaysAtScale()
    {
        // Five stored game records make the tip show 3; with none stored, the other test sees 2.
        PlayerPrefsX.SetIntArray("GameIds", new[] { 1, 2, 3, 4, 5 });
        for (int i = 1; i < 6; i++) PlayerPrefs.SetString("Game" + i, JsonMapper.ToJson(new GameData.GameRecord()));
        double t = GameData.World.Time;
        pay.OpenWindow();
        // World time stays fixed while the window is open and moves again once it closes.
        Frames(0.5f);
        Assert.Equal(t, GameData.World.Time);
        Assert.True(ui.gameObject.activeSelf && ui.On("btn_back"));
        Assert.Equal(new[] { 0f, 200f }, new[] { sl.value, sl.maxValue });
        Assert.Equal(new[] { "200", "1000" }, Nums());
        Assert.Equal(string.Format(S(542), "3"), Read(x, "tip"));
        Assert.False(x.On("exp/change") || x.On("money/+"));
        // At this rate 100 exp buys 300 money, so exp drops from 200 to 100 and money rises from
        // 1000 to 1300.
        sl.value = 100;
        pay.OnExchange();
        Assert.Equal(new[] { "100", "300" }, new[] { Read(x, "exp/change"), Read(x, "money/change") });
        Assert.True(x.On("exp/-") && x.On("money/+"));
        pay.Exchange();
        Assert.Equal(new[] { 100, 1300 }, new[] { p.Exp, p.Money });
        Assert.Equal(new[] { "1300", "100" }, new[] { g.money.text, g.exp.text });
        Assert.Single(Messages(canvas));
        // After an exchange the slider returns to 0, and its maximum follows the remaining exp.
        Assert.Equal(new[] { 0f, 100f }, new[] { sl.value, sl.maxValue });
        Assert.Equal(new[] { "100", "1300" }, Nums());
        pay.CloseWindow();
        Host.Frame(0.1f);
        Assert.True(GameData.World.Time > t);
        Assert.False(ui.gameObject.activeSelf || ui.On("btn_back"));
    }

    [Fact]
    public void ZeroOrMissingExpExchangesNothing()
    {
        pay.OpenWindow();
        Host.Frame(0.1f);
        Assert.Equal(string.Format(S(542), "2"), Read(x, "tip"));
        // A slider at 0 exchanges nothing, and a slider value of 150 against only 100 exp also
        // changes nothing and shows no message.
        pay.Exchange();
        sl.value = 150;
        p.Exp = 100;
        pay.Exchange();
        Assert.Equal(new[] { 100, 1000 }, new[] { p.Exp, p.Money });
        Assert.Empty(Messages(canvas));
    }
}
