/*
 * Runs the game scene: each frame advances the saved world time unless a window holds it, and
 * static helpers find the active object named "Game" to reach its wired message panels, wait tip
 * and top bar. Start and quit both save through GameData.
 */
using UnityEngine;
using UnityEngine.UI;

///<summary>
///游戏场景主逻辑：世界时间、存档、提示与顶栏
///</summary>
///<remarks>
///挂在游戏场景的 "Game" 物体上，字段由场景连接
///</remarks>
public class GameLogic : MonoBehaviour
{
    public static int OpenUICount; // 打开中的模糊面板数
    /// <summary>
    /// Counted holds: each WorldTimePause needs a matching WorldTimeContinue, which stops at 0,
    /// while Resume drops every hold at once.
    /// </summary>
    static int timeHolds; // 暂停世界时间的窗口数

    public SystemMsg sysmsg;
    public UI_NetRequest netRequest; // 等待提示
    public Transform doingMsg; // 进行中提示面板，子物体 "msg"
    public Text money; // 顶栏金钱
    public Text exp; // 顶栏经验
    public Transform numAni; // 数字动画，子物体以类型命名

    static GameLogic Game()
    {
        // Searched on each call and only among active objects, so every helper below needs the
        // Game object present and active.
        return GameObject.Find("Game").GetComponent<GameLogic>();
    }

    public static void WorldTimePause()
    {
        timeHolds++;
    }

    public static void WorldTimeContinue()
    {
        if (timeHolds > 0) timeHolds--;
    }

    public static void Resume()
    {
        timeHolds = 0;
    }

    public static void SysMsg(string msg)
    {
        Game().sysmsg.Msg(msg);
    }

    public static void ShowNetRequestTip(string tip)
    {
        Game().netRequest.ShowRequestTip(tip);
    }

    public static void CloseNetRequestTip()
    {
        Game().netRequest.CloseRequestTip();
    }

    public static void OpenDoingMsg(string msg)
    {
        Transform doing = Game().doingMsg;
        doing.Find("msg").GetComponent<Text>().text = msg;
        doing.gameObject.SetActive(true);
    }

    public static void CloseDoingMsg()
    {
        Game().doingMsg.gameObject.SetActive(false);
    }

    public static void UpdateTopInfo()
    {
        GameLogic game = Game();
        game.money.text = GameData.Player.Money.ToString();
        game.exp.text = GameData.Player.Exp.ToString();
    }

    public static void PlayGetNumAni(string type)
    {
        Game().numAni.Find(type).gameObject.SetActive(true);
    }

    public static bool IsSoundOn()
    {
        // Any stored value other than "no", including no value at all, counts as sound on.
        return PlayerPrefs.GetString("SoundOn") != "no";
    }

    /// <summary>
    /// 按声音设置播放或停止主摄像机上的音乐，菜单场景也用
    /// </summary>
    public static void MusicInit()
    {
        AudioSource music = Camera.main.GetComponent<AudioSource>();
        if (IsSoundOn())
            music.Play();
        else
            music.Stop();
    }

    public static bool CanGetShareAward()
    {
        // True only once the player has shared and before the share award was taken.
        return GameData.Player.IsShared == 1 && GameData.Player.GetShareAward == 0;
    }

    void Start()
    {
        // 存档后再启动即为老玩家
        GameData.Save();
    }

    void Update()
    {
        if (timeHolds == 0)
        {
            GameData.World.Time += Time.deltaTime;
        }
    }

    void OnApplicationQuit()
    {
        GameData.Save();
    }
}
