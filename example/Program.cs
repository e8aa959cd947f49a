// The host's part: builds the menu scene's objects as Menu.cs looks them up, runs its frames and
// prints what the player sees. Given a company name, it clicks through the new-company flow and
// builds the game scene that is asked for, whose GameLogic saves the company.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>The object at path ("a/b/c") under parent, made where missing; the last part gets the given active state.</summary>
    public static Transform Obj(Transform parent, string path, bool active = true)
    {
        foreach (string part in path.Split('/'))
        {
            Transform next = parent?.Find(part);
            if (next == null)
            {
                next = new GameObject(part).transform;
                next.SetParent(parent, false);
            }
            parent = next;
        }
        parent.gameObject.SetActive(active);
        return parent;
    }

    public static SystemMsg MakeSystemMsg(Transform canvas)
    {
        SystemMsg sysmsg = Obj(canvas, "SystemMsg").gameObject.AddComponent<SystemMsg>();
        sysmsg.UI = canvas;
        sysmsg.SysMsg = Obj(canvas, "SystemMsg/msgTip", false);
        Obj(sysmsg.SysMsg, "msg").gameObject.AddComponent<Text>();
        return sysmsg;
    }

    /// <summary>The menu scene: a camera with music, the Canvas and the Menu wired to its parts.</summary>
    public static Menu BuildMenu()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        Transform canvas = Obj(null, "Canvas");
        Obj(canvas, "changescene", false);
        Menu menu = Obj(canvas, "Menu").gameObject.AddComponent<Menu>();
        menu.menu1 = Obj(canvas, "menu1", false);
        menu.menu2 = Obj(canvas, "menu2", false);
        menu.newplayerMsg = Obj(canvas, "newplayerMsg", false);
        menu.title = Obj(canvas, "title");
        Obj(menu.title, "text_name1", false);
        Obj(menu.title, "text_name2", false);
        menu.newgameUI = Obj(canvas, "newgameUI", false);
        menu.nameUI = Obj(menu.newgameUI, "createname");
        Obj(menu.nameUI, "input").gameObject.AddComponent<Text>();
        menu.roleUI = Obj(menu.newgameUI, "selectrole", false);
        for (int i = 0; i < GameConfig.PlayerRole.Name.Length; i++)
            Obj(menu.roleUI, "role_" + i + "/name").gameObject.AddComponent<Text>();
        menu.LanguageUI = Obj(canvas, "LanguageUI", false);
        Obj(menu.LanguageUI, "window/scroll/grid/lan", false).gameObject.AddComponent<OptionData>().ID = -99;
        Obj(menu.LanguageUI, "window/scroll/grid/lan/name").gameObject.AddComponent<Text>();
        menu.sysmsg = MakeSystemMsg(canvas);
        return menu;
    }

    /// <summary>The game scene's "Game" object with GameLogic and TencentAds, wired to the canvas.</summary>
    public static GameLogic BuildGame(Transform canvas)
    {
        GameObject game = new GameObject("Game");
        GameLogic logic = game.AddComponent<GameLogic>();
        game.AddComponent<TencentAds>();
        logic.sysmsg = MakeSystemMsg(canvas);
        logic.netRequest = Obj(canvas, "UI_NetRequest", false).gameObject.AddComponent<UI_NetRequest>();
        Obj(logic.netRequest.transform, "tip").gameObject.AddComponent<Text>();
        logic.doingMsg = Obj(canvas, "doingMsg", false);
        Obj(logic.doingMsg, "msg").gameObject.AddComponent<Text>();
        logic.money = Obj(canvas, "top/money").gameObject.AddComponent<Text>();
        logic.exp = Obj(canvas, "top/exp").gameObject.AddComponent<Text>();
        logic.numAni = Obj(canvas, "numAni");
        return logic;
    }

    static void Main(string[] args)
    {
        Menu menu = BuildMenu();
        Host.Frame(0.02f);
        string title = menu.title.Find("text_name1").gameObject.activeSelf ? "text_name1" : "text_name2";
        Console.WriteLine("title: " + title);
        Console.WriteLine(menu.menu2.gameObject.activeSelf ? "menu: menu2 (returning player " + GameData.Player.Name + ")" : "menu: menu1 (new player)");
        if (args.Length == 0)
        {
            Host.Quit();
            return;
        }

        menu.OpenNewGameUI();
        Text name = menu.nameUI.Find("input").GetComponent<Text>();
        name.text = args[0];
        menu.CreateName(name);
        menu.SelectRole(0);
        for (int i = 0; i < 50; i++) Host.Frame(0.02f);
        if (Host.Log.Contains("LoadSceneAsync game"))
        {
            Host.Reset();
            BuildGame(Obj(null, "Canvas"));
            Host.Frame(0.02f);
            Console.WriteLine("game: company " + GameData.Player.Name + ", role " + LanguageBase.GetString(GameConfig.PlayerRole.Name[GameData.Player.Role]));
        }
        Host.Quit();
    }
}
