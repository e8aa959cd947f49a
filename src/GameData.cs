/*
 * Keeps the saved game state in two static objects, the player and the world, which the static
 * constructor loads from PlayerPrefs as JSON and Save writes back. Each released game is a
 * separate GameRecord stored under "Game" plus its id, with the ids kept in release order under
 * GameIds, and every per-game getter parses that record anew. Ids from GameDefine.marketIDBase up
 * stand for rival games from GameConfig.Market, and the GetAny methods switch on that boundary so
 * rankings can mix both kinds.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

/// <summary>
/// 存档数据：玩家、世界与已发行的游戏（LitJson 存于 PlayerPrefs）
/// </summary>
public class GameData
{
    public class PlayerData
    {
        public string Name = "";//公司名
        public int Role;
        public int Exp = 100;
        public int Money = 1000;
        public int TraitPoint = 10;
        public int IsWorking;//1 = 有游戏在开发
        public int GetFocusAward;
        public int IsShared;
        public int GetShareAward;
        public int cur_sel_GameBack;
        public int cur_sel_GameType;
        public int cur_sel_GameDevType;
        public int cur_GameBack;
        public int cur_GameType;
        public int cur_GameDevType;
        public string cur_GameName = "";
        public int cur_GameId;
        public int[] cur_GameTraitPoints = new int[3];
        public int[] cur_GameScores = new int[3];//趣味、创意、美术
        /// <summary>
        /// Level per theme, indexed as GameConfig.GameBack; the first two start at level 1 and the
        /// others at 0, and the level indexes GameBack.Effect.
        /// </summary>
        public int[] GameBackLevel = { 1, 1, 0, 0 };//0 = 未解锁
        public int[] GameTypeLevel = { 1, 1, 0, 0 };
        public int[] Skill = new int[20];//1 = 已学会
    }

    public class WorldData
    {
        public List<string> News = new List<string>();
        public int[] PlatformRecmmend = new int[4];
        public int Platform;
        public double Time;
    }

    //已发行的游戏，存于 PlayerPrefs "Game<id>"
    public class GameRecord
    {
        public string Name = "";
        public int Back;
        public int Type;
        public int DevType;
        public int Platform;
        public int[] Scores = new int[3];
        public string[] Grade = new string[5];
        public int PlayerNum;
        public int Earnings;
    }

    public static PlayerData Player;
    public static WorldData World;

    /// <summary>
    /// Runs before the first access to any static member, so Player and World are loaded before
    /// anything reads them through this class.
    /// </summary>
    static GameData()
    {
        Load();
    }

    public static void Load()
    {
        string s = PlayerPrefs.GetString("Player");
        // An empty or missing key gives a fresh PlayerData with its field defaults, such as 1000
        // money and 100 experience.
        Player = string.IsNullOrEmpty(s) ? new PlayerData() : JsonMapper.ToObject<PlayerData>(s);
        s = PlayerPrefs.GetString("World");
        World = string.IsNullOrEmpty(s) ? new WorldData() : JsonMapper.ToObject<WorldData>(s);
    }

    public static void Save()
    {
        PlayerPrefs.SetString("Player", JsonMapper.ToJson(Player));
        PlayerPrefs.SetString("World", JsonMapper.ToJson(World));
        // DearPlayer marks that a save exists, which is how a later launch can tell a returning
        // player.
        PlayerPrefs.SetString("DearPlayer", "yes");
    }

    static GameRecord GetGame(int gid)
    {
        // Reads and parses the stored JSON on every call, so each getter below costs one parse.
        return JsonMapper.ToObject<GameRecord>(PlayerPrefs.GetString("Game" + gid));
    }

    //按发行顺序
    public static int[] GetGameList()
    {
        return PlayerPrefsX.GetIntArray("GameIds");
    }

    //收入最高的前n个
    public static int[] GetTopGame(int n)
    {
        // Sorting calls GetGameEarnings once per id, parsing each record; ids with equal earnings
        // keep release order because OrderByDescending is stable.
        return GetGameList().OrderByDescending(GetGameEarnings).Take(n).ToArray();
    }

    public static string GetGameName(int gid) { return GetGame(gid).Name; }
    public static int GetGamePlayerNum(int gid) { return GetGame(gid).PlayerNum; }
    public static string[] GetGameGrade(int gid) { return GetGame(gid).Grade; }
    public static int GetGameEarnings(int gid) { return GetGame(gid).Earnings; }
    public static int[] GetGame_Scores(int gid) { return GetGame(gid).Scores; }

    public static string GetGameBack(int gid)
    {
        return LanguageBase.GetString(GameConfig.GameBack.Name[GetGame(gid).Back]);
    }

    public static string GetGameType(int gid)
    {
        return LanguageBase.GetString(GameConfig.GameType.Name[GetGame(gid).Type]);
    }

    public static string GetGameDevType(int gid)
    {
        return LanguageBase.GetString(GameConfig.GameDevType.Name[GetGame(gid).DevType]);
    }

    //gid -1 = 当前开发的游戏
    public static string GetGamePlatform(int gid)
    {
        // gid -1 reads World.Platform for the game still in development instead of a stored
        // record.
        int p = gid == -1 ? World.Platform : GetGame(gid).Platform;
        return LanguageBase.GetString(GameConfig.Platform.Name[p]);
    }

    //玩家的游戏与对手游戏一起按收入排行
    public static int[] GetMarketTopGame(int n)
    {
        List<int> ids = new List<int>(GetGameList());
        for (int i = 0; i < GameConfig.Market.Name.Length; i++)
            ids.Add(GameDefine.marketIDBase + i);
        // Example with n = 3 and one own game earning 100000: the result is 10000, then the own
        // game's id, then 10001, since those rivals earn 120000 and 90000.
        return ids.OrderByDescending(GetAnyGameEarning).Take(n).ToArray();
    }

    public static string GetAnyGameName(int gid)
    {
        // Ids below marketIDBase are treated as the player's own records, which is why
        // GetAnyGameCompany answers Player.Name for them.
        return gid >= GameDefine.marketIDBase ? GameConfig.Market.Name[gid - GameDefine.marketIDBase] : GetGameName(gid);
    }

    public static string GetAnyGameCompany(int gid)
    {
        return gid >= GameDefine.marketIDBase ? GameConfig.Market.Company[gid - GameDefine.marketIDBase] : Player.Name;
    }

    public static int GetAnyGameEarning(int gid)
    {
        return gid >= GameDefine.marketIDBase ? GameConfig.Market.Earning[gid - GameDefine.marketIDBase] : GetGameEarnings(gid);
    }

    public static string GetAnyGameBack(int gid)
    {
        if (gid < GameDefine.marketIDBase)
            return GetGameBack(gid);
        return LanguageBase.GetString(GameConfig.GameBack.Name[GameConfig.Market.Back[gid - GameDefine.marketIDBase]]);
    }

    public static string GetAnyGameType(int gid)
    {
        if (gid < GameDefine.marketIDBase)
            return GetGameType(gid);
        return LanguageBase.GetString(GameConfig.GameType.Name[GameConfig.Market.Type[gid - GameDefine.marketIDBase]]);
    }

    public static void SetExp(int delta)
    {
        Player.Exp += delta;
    }

    public static void SetMoney(int delta)
    {
        Player.Money += delta;
    }

    //每发行一款游戏兑换比例+0.1
    public static float GetMoneyScale()
    {
        // Example: three released games give 1 + 0.1 * 3 = 1.3.
        return 1f + 0.1f * GetGameList().Length;
    }

    /// <summary>
    /// 当前游戏的评分：[0] 平均分，[1..4] 各发行平台，满分10
    /// </summary>
    public static string[] ComputeGameGrade()
    {
        int[] s = Player.cur_GameScores;
        // Effect is read by the chosen theme's and genre's levels, so at levels 1 and 1 the
        // multiplier is 1 + 0.1 + 0.1 = 1.2.
        float effect = 1f + GameConfig.GameBack.Effect[Player.GameBackLevel[Player.cur_GameBack]]
            + GameConfig.GameType.Effect[Player.GameTypeLevel[Player.cur_GameType]];
        // Scores totalling 200 with effect 1.2 give 200 * 1.2 / 300 * 10 = 8.0 before the platform
        // rates.
        float baseGrade = (s[0] + s[1] + s[2]) * effect / GameDefine.gradeFullScore * 10;
        string[] grade = new string[5];
        float sum = 0;
        for (int i = 0; i < 4; i++)
        {
            // Each platform's grade is capped at 10; with base 8.0 the four rates give 8.0, 7.2,
            // 8.8 and 6.4.
            float g = System.Math.Min(baseGrade * GameConfig.Publish.Rate[i], 10f);
            sum += g;
            grade[i + 1] = g.ToString("f1");
        }
        // The average uses the capped values, so a cap lowers it too; the four grades above
        // average 7.6.
        grade[0] = (sum / 4).ToString("f1");
        return grade;
    }
}
