/// <summary>
/// 静态配置表，Name/Desc 为 Language.txt 的文本id
/// </summary>
public class GameConfig
{
    //题材
    public static class GameBack
    {
        /// <summary>
        /// Text ids looked up by LanguageBase.GetString; a theme's index here is the same index
        /// used in IconPath, Cost, GameData.Player.GameBackLevel and the values of
        /// GameConfig.Market.Back.
        /// </summary>
        public static int[] Name = { 100, 101, 102, 103 };
        public static string[] IconPath = { "Icon/back", "Icon/back", "Icon/back", "Icon/back" };
        /// <summary>
        /// Indexed by a theme's level, not by theme: GameData.ComputeGameGrade reads
        /// Effect[GameBackLevel[cur_GameBack]], so levels run 0 to 4, and a theme at level 2 adds
        /// 0.15 to the grade multiplier.
        /// </summary>
        public static float[] Effect = { 0f, 0.1f, 0.15f, 0.2f, 0.3f };//按等级
        //Cost[i][lv] = 升到lv级所需经验，-1 = 暂未开放
        public static int[][] Cost = {
            new int[] { 0, 100, 200, 400, 800 },
            new int[] { 0, 100, -1, -1, -1 },
            new int[] { 0, 300, 400, 600, 1000 },
            new int[] { 0, -1, -1, -1, -1 },
        };
    }

    //类型
    public static class GameType
    {
        /// <summary>
        /// Same layout as GameBack: ids of the genres whose levels sit in
        /// GameData.Player.GameTypeLevel and which the values of GameConfig.Market.Type point at.
        /// </summary>
        public static int[] Name = { 110, 111, 112, 113 };
        public static string[] IconPath = { "Icon/type", "Icon/type", "Icon/type", "Icon/type" };
        /// <summary>
        /// Per level like GameBack.Effect and added to it in ComputeGameGrade, so two level-4 picks
        /// give 1 + 0.3 + 0.3 = 1.6 times the summed scores.
        /// </summary>
        public static float[] Effect = { 0f, 0.1f, 0.15f, 0.2f, 0.3f };
        /// <summary>
        /// Cost[genre][lv] is the experience needed to reach level lv, as for GameBack; -1 marks a
        /// level not yet open, so the last genre stops at level 1.
        /// </summary>
        public static int[][] Cost = {
            new int[] { 0, 100, 200, 400, 800 },
            new int[] { 0, 100, 300, 500, 900 },
            new int[] { 0, 100, 400, 600, 1000 },
            new int[] { 0, 500, -1, -1, -1 },
        };
    }

    //开发方式
    public static class GameDevType
    {
        public static int[] Name = { 120, 121, 122 };
        /// <summary>
        /// Paired with Name by index; GameData.GetGameDevType reads Name through a record's
        /// DevType.
        /// </summary>
        public static int[] Desc = { 125, 126, 127 };
    }

    public static class PlayerRole
    {
        public static string[] IconPath = { "Icon/role", "Icon/role" };
        /// <summary>
        /// Text ids of the two roles; GameData.Player.Role indexes this array, and the menu builds
        /// one role entry per element.
        /// </summary>
        public static int[] Name = { 130, 131 };
    }

    //发行平台，Rate 用于评分
    public static class Publish
    {
        public static int[] Name = { 140, 141, 142, 143 };
        /// <summary>
        /// Grade multiplier per publishing platform, paired with Name by index; ComputeGameGrade
        /// loops over exactly four entries, so with base 8.0 the third platform gives 8.8.
        /// </summary>
        public static float[] Rate = { 1f, 0.9f, 1.1f, 0.8f };
    }

    public static class Platform
    {
        /// <summary>
        /// Text ids read by GameData.GetGamePlatform, through World.Platform or a record's
        /// Platform.
        /// </summary>
        public static int[] Name = { 150, 151 };
    }

    //技能：0-4策划 5-9程序 10-14美术 15-19其他
    public static class PlayerSkill
    {
        public static string[] IconPath = {
            "Icon/skill", "Icon/skill", "Icon/skill", "Icon/skill", "Icon/skill",
            "Icon/skill", "Icon/skill", "Icon/skill", "Icon/skill", "Icon/skill",
            "Icon/skill", "Icon/skill", "Icon/skill", "Icon/skill", "Icon/skill",
            "Icon/skill", "Icon/skill", "Icon/skill", "Icon/skill", "Icon/skill" };
        /// <summary>
        /// Learned-state icons, paired with IconPath by skill index; both hold 20 entries, one per
        /// slot of GameData.Player.Skill.
        /// </summary>
        public static string[] IconPath1 = {
            "Icon/skill_learned", "Icon/skill_learned", "Icon/skill_learned", "Icon/skill_learned", "Icon/skill_learned",
            "Icon/skill_learned", "Icon/skill_learned", "Icon/skill_learned", "Icon/skill_learned", "Icon/skill_learned",
            "Icon/skill_learned", "Icon/skill_learned", "Icon/skill_learned", "Icon/skill_learned", "Icon/skill_learned",
            "Icon/skill_learned", "Icon/skill_learned", "Icon/skill_learned", "Icon/skill_learned", "Icon/skill_learned" };
        public static int[] Name = {
            200, 201, 202, 203, 204, 205, 206, 207, 208, 209,
            210, 211, 212, 213, 214, 215, 216, 217, 218, 219 };
        public static int[] Desc = {
            220, 221, 222, 223, 224, 225, 226, 227, 228, 229,
            230, 231, 232, 233, 234, 235, 236, 237, 238, 239 };
        /// <summary>
        /// Price of each of the 20 skills, same index as Name, Desc and Player.Skill; each group of
        /// five climbs from 50 to 300.
        /// </summary>
        public static int[] Cost = {
            50, 100, 150, 200, 300, 50, 100, 150, 200, 300,
            50, 100, 150, 200, 300, 50, 100, 150, 200, 300 };
    }

    //市场上的对手游戏，id = marketIDBase + 下标
    public static class Market
    {
        /// <summary>
        /// Rival games: entry i gets id GameDefine.marketIDBase + i, so the first is 10000, and
        /// Name, Company, Back, Type and Earning must keep the same length.
        /// </summary>
        public static string[] Name = { "Star Farm", "Dragon Road", "Neon Racer", "Tiny Kingdom",
            "Moon Diver", "Pixel Chef", "Sky Tactics", "Jade Sword" };
        public static string[] Company = { "Sunny Bits", "Red Lantern", "Blue Fox", "Sunny Bits",
            "Paper Moon", "Blue Fox", "Iron Owl", "Red Lantern" };
        /// <summary>
        /// Back values index GameBack.Name and Type values index GameType.Name;
        /// GameData.GetAnyGameBack and GetAnyGameType read them for rival ids.
        /// </summary>
        public static int[] Back = { 1, 0, 2, 0, 2, 1, 3, 3 };
        public static int[] Type = { 1, 0, 3, 2, 3, 1, 2, 0 };
        /// <summary>
        /// Fixed earnings that GameData.GetMarketTopGame ranks against the player's recorded games.
        /// </summary>
        public static int[] Earning = { 120000, 90000, 60000, 45000, 30000, 20000, 12000, 5000 };
    }
}
