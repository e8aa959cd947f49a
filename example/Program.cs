// The host's part: builds the menu scene's objects as Menu.cs looks them up, runs its frames and
// prints what the player sees. Given a company name, it clicks through the new-company flow and
// builds the game scene that is asked for, whose GameLogic saves the company.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    // A child named path (parts split by '/') under parent, made where missing.
    static Transform Obj(Transform parent, string path, bool active = true)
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

    static SystemMsg MakeSystemMsg(Transform canvas)
    {
        SystemMsg sysmsg = Obj(canvas, "SystemMsg").gameObject.AddComponent<SystemMsg>();
        sysmsg.UI = canvas;
        sysmsg.SysMsg = Obj(canvas, "SystemMsg/msgTip", false);
        Obj(sysmsg.SysMsg, "msg").gameObject.AddComponent<Text>();
        return sysmsg;
    }

    static void Main(string[] args)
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
        Text name = Obj(menu.nameUI, "input").gameObject.AddComponent<Text>();
        menu.roleUI = Obj(menu.newgameUI, "selectrole", false);
        for (int i = 0; i < GameConfig.PlayerRole.Name.Length; i++)
            Obj(menu.roleUI, "role_" + i + "/name").gameObject.AddComponent<Text>();
        menu.LanguageUI = Obj(canvas, "LanguageUI", false);
        Obj(menu.LanguageUI, "window/scroll/grid/lan", false).gameObject.AddComponent<OptionData>().ID = -99;
        Obj(menu.LanguageUI, "window/scroll/grid/lan/name").gameObject.AddComponent<Text>();
        menu.sysmsg = MakeSystemMsg(canvas);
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
        name.text = args[0];
        menu.CreateName(name);
        menu.SelectRole(0);
        for (int i = 0; i < 50; i++) Host.Frame(0.02f);
        if (Host.Log.Contains("LoadSceneAsync game"))
        {
            Host.Reset();
            canvas = Obj(null, "Canvas");
            GameObject game = new GameObject("Game");
            GameLogic logic = game.AddComponent<GameLogic>();
            game.AddComponent<TencentAds>();
            logic.sysmsg = MakeSystemMsg(canvas);
            logic.netRequest = Obj(canvas, "UI_NetRequest", false).gameObject.AddComponent<UI_NetRequest>();
            logic.doingMsg = Obj(canvas, "doingMsg", false);
            logic.money = Obj(canvas, "top/money").gameObject.AddComponent<Text>();
            logic.exp = Obj(canvas, "top/exp").gameObject.AddComponent<Text>();
            logic.numAni = Obj(canvas, "numAni");
            Host.Frame(0.02f);
            Console.WriteLine("game: company " + GameData.Player.Name + ", role " + LanguageBase.GetString(GameConfig.PlayerRole.Name[GameData.Player.Role]));
        }
        Host.Quit();
    }
}
