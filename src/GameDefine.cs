/// <summary>
/// 全局常量
/// </summary>
public class GameDefine
{
    public const float window_delay = 0.5f;//窗口返回按钮延迟
    public const int personTop = 10;//个人排行数
    public const int marketTop = 10;//市场排行数
    public const int marketIDBase = 10000;//从此往上为对手游戏
    public const string focusCode = "studio2020";//关注兑换码
    public const int focusAwardExp = 500;//兑换码奖励经验
    public const float StartExpExchangeMoney = 2f;//1经验兑换的金钱
    public const int gradeFullScore = 300;//三项分数满分总和

    public enum Language { zh_hans = 1, zh_hant, en, ja }
}
