/*
 * Converts player experience into money. Opening the window pauses world time, and closing it
 * resumes time. The exchange panel is cached in Start and refreshed 0.1 s after opening. The
 * slider's value drives a preview through OnExchange, and Exchange applies it. Every conversion
 * goes through GetChangedNum, so the preview and the real payout use the same rate.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PayUI : MonoBehaviour
{
    public Transform UI_Pay;

    private Transform exchange;//兑换界面

    public void OpenWindow()
    {
        GameLogic.WorldTimePause();
        UI_Pay.gameObject.SetActive(true);
        Invoke("Btn_back", GameDefine.window_delay);
        Invoke("UpdateUI", 0.1f);
    }

    void Btn_back()
    {
        UI_Pay.Find("btn_back").gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        UI_Pay.gameObject.SetActive(false);
        UI_Pay.Find("btn_back").gameObject.SetActive(false);
    }

    public void UpdateUI()
    {
        // The slider is reset to 0 before the preview, and UpdateExchange(0) hides the stale
        // change indicators.
        InitExchange();
        UpdateMoney();
        UpdateExchange(0);
    }

    /// <summary>
    /// 初始化经验兑换
    /// </summary>
    public void InitExchange()
    {
        exchange.Find("Slider").GetComponent<Slider>().value = 0;
        exchange.Find("Slider").GetComponent<Slider>().minValue = 0;
        // The slider is capped at the player's current experience, so a full swipe converts
        // everything.
        exchange.Find("Slider").GetComponent<Slider>().maxValue = GameData.Player.Exp;
        exchange.Find("tip").GetComponent<Text>().text = string.Format(LanguageBase.GetString(542), GetChangedNum(1).ToString("f0"));
    }

    /// <summary>
    /// 更新玩家经验金钱
    /// </summary>
    void UpdateMoney()
    {
        exchange.Find("exp").Find("num").GetComponent<Text>().text = GameData.Player.Exp.ToString();
        exchange.Find("money").Find("num").GetComponent<Text>().text = GameData.Player.Money.ToString();
    }

    /// <summary>
    /// 更新兑换数据
    /// </summary>
    void UpdateExchange(int exp)
    {
        if (exp == 0)
        {
            exchange.Find("exp").Find("change").gameObject.SetActive(false);
            exchange.Find("exp").Find("-").gameObject.SetActive(false);
            exchange.Find("money").Find("change").gameObject.SetActive(false);
            exchange.Find("money").Find("+").gameObject.SetActive(false);
        }
        else
        {
            exchange.Find("exp").Find("change").gameObject.SetActive(true);
            exchange.Find("exp").Find("-").gameObject.SetActive(true);
            exchange.Find("money").Find("change").gameObject.SetActive(true);
            exchange.Find("money").Find("+").gameObject.SetActive(true);

            exchange.Find("exp").Find("change").GetComponent<Text>().text = exp.ToString();
            exchange.Find("money").Find("change").GetComponent<Text>().text = GetChangedNum(exp).ToString();
        }
    }

    /// <summary>
    /// Slider values are floats. The cast truncates them, for example 12.9 becomes 12.
    /// </summary>
    public void OnExchange()
    {
        int exp = (int)exchange.Find("Slider").GetComponent<Slider>().value;
        UpdateExchange(exp);
    }

    /// <summary>
    /// 经验兑换金钱
    /// </summary>
    public void Exchange()
    {
        int exp = (int)exchange.Find("Slider").GetComponent<Slider>().value;
        // Zero does nothing. The check against Exp also rejects a slider value that was left over
        // from before the experience changed.
        if (exp > 0 && GameData.Player.Exp >= exp)
        {
            GameData.SetExp(-exp);
            GameData.SetMoney(GetChangedNum(exp));
            GameLogic.UpdateTopInfo();
            GameLogic.SysMsg("兑换成功");
            UpdateUI();
        }
    }

    /// <summary>
    /// The product is truncated toward zero. For example, if rate times scale were 0.5, then 7
    /// experience gives 3.5 and pays 3.
    /// </summary>
    int GetChangedNum(int exp)
    {
        return (int)(exp * GameDefine.StartExpExchangeMoney * GameData.GetMoneyScale());
    }

    // Use this for initialization
    void Start()
    {
        exchange = UI_Pay.Find("window").Find("img_back").Find("exchange");
    }
}
