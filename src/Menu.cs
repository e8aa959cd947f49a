/*
 * Runs the start menu: on Start it applies the saved or device language, shows either the
 * returning-player menu or the new-player menu, and picks a title variant. New games go from the
 * name panel to role selection, which saves the role and loads the game scene after a one-second
 * transition. The language picker fills a list from LanguageNames and reloads the menu scene so
 * Start applies the choice. Restart wipes saved preferences after repeated presses.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Menu : MonoBehaviour
{
    public Transform menu1;
    public Transform menu2;
    public Transform newgameUI;
    public Transform nameUI;
    public Transform roleUI;
    public SystemMsg sysmsg;
    public Transform newplayerMsg;
    public Transform title;
    public Transform LanguageUI;

    /// <summary>
    /// Counts Restart presses in this scene load; Start sets it back to 0.
    /// </summary>
    public int confirmCount; // 点击重新开始的次数

    private int confirmCountMax = 6; // 点击重新开始多少次才重置

    private string[] LanguageNames;

    /// <summary>
    /// Each call counts one press. With confirmCountMax 6, the first press shows a tip with 5 and
    /// the fifth press shows 1. The sixth press wipes PlayerPrefs and opens the new-game UI.
    /// </summary>
    public void Restart()
    {
        confirmCount += 1;
        if (confirmCount >= confirmCountMax)
        {
            // DeleteAll erases every key, so the language, sound and review values are read first
            // and written back afterwards.
            int language = PlayerPrefs.GetInt("Language");
            string SoundOn = PlayerPrefs.GetString("SoundOn");
            string review = PlayerPrefs.GetString("review_v2");
            PlayerPrefs.DeleteAll();
            GameData.Load();
            PlayerPrefs.SetString("DearPlayer", "");
            PlayerPrefs.SetString("SoundOn", SoundOn);
            PlayerPrefs.SetString("review_v2", review);
            LanguageBase.SetLanguage(language);
            OpenNewGameUI();
        }
        else
        {
            string tips = string.Format(LanguageBase.GetString(499), (confirmCountMax - confirmCount).ToString());
            sysmsg.Msg(tips);
        }
    }

    /// <summary>
    /// ChangeScene is called by name through Invoke, so renaming it breaks this call without a
    /// compile error.
    /// </summary>
    public void ButtonClick_EnterGame()
    {
        GameObject.Find("Canvas").transform.Find("changescene").gameObject.SetActive(true);
        Invoke("ChangeScene", 1f);
    }

    public void ReloadScene()
    {
        SceneManager.LoadSceneAsync("menu");
    }

    /// <summary>
    /// 进入游戏界面
    /// </summary>
    void ChangeScene()
    {
        SceneManager.LoadSceneAsync("game");
    }

    public void OpenNewGameUI()
    {
        newgameUI.gameObject.SetActive(true);
    }

    /// <summary>
    /// An empty name shows message 500 and returns with the name panel still open.
    /// </summary>
    public void CreateName(Text name)
    {
        if (name.text == "")
        {
            string tips = LanguageBase.GetString(500);
            sysmsg.Msg(tips);
            return;
        }
        GameData.Player.Name = name.text;
        nameUI.gameObject.SetActive(false);
        OpenSelectRoleUI();
    }

    void OpenSelectRoleUI()
    {
        roleUI.gameObject.SetActive(true);
        // Labels role_0, role_1 and so on, one for each entry in IconPath.
        // GameConfig.PlayerRole.Name needs at least that many entries, and selectrole needs a
        // matching child for each.
        for (int i = 0; i < GameConfig.PlayerRole.IconPath.Length; i++)
        {
            Transform roleSelect = newgameUI.Find("selectrole");
            roleSelect.Find("role_" + i).Find("name").gameObject.GetComponent<Text>().text
                = LanguageBase.GetString(GameConfig.PlayerRole.Name[i]);
        }
    }

    public void SelectRole(int index)
    {
        GameData.Player.Role = index;
        ButtonClick_EnterGame();
    }

    /// <summary>
    /// 打开应用评分页面
    /// </summary>
    public void Score()
    {
        Application.OpenURL("itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=YOUR_APP_ID");
    }

    /// <summary>
    /// 打开应用语言设置页面
    /// </summary>
    public void OpenLanguageUI()
    {
        LanguageUI.gameObject.SetActive(true);
        // Clones the hidden "lan" template once per name. The ID is i + 1 because Start treats a
        // stored language of 0 as unset and uses the device language. The order of LanguageNames
        // has to match the numbers SetLanguage expects.
        for (int i = 0; i < LanguageNames.Length; i++)
        {
            Transform grid = LanguageUI.Find("window").Find("scroll").Find("grid");
            Transform lan = Instantiate(grid.Find("lan"));
            lan.SetParent(grid, false);
            lan.gameObject.GetComponent<OptionData>().ID = i + 1;
            lan.Find("name").gameObject.GetComponent<Text>().text = LanguageNames[i];
            lan.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Reloading the menu scene makes Start run again, so the new language reaches the title and
    /// the menus.
    /// </summary>
    public void SelectLanguage(GameObject btn)
    {
        LanguageBase.SetLanguage(btn.gameObject.GetComponent<OptionData>().ID);
        CloseLanguageUI();
        ReloadScene();
    }

    public void CloseLanguageUI()
    {
        Transform grid = LanguageUI.Find("window").Find("scroll").Find("grid");
        LanguageUI.gameObject.SetActive(false);
        // Destroy takes effect at the end of the frame, so childCount and the indexes stay stable
        // during this loop. Children with ID -99 are kept, so the cloned template must carry that
        // ID. Every child needs an OptionData component.
        for (int i = 0; i < grid.childCount; i++)
        {
            Transform child = grid.GetChild(i);
            if (child.gameObject.GetComponent<OptionData>().ID == -99) continue;
            Destroy(child.gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        confirmCount = 0;
        int language = PlayerPrefs.GetInt("Language");
        // A stored 0 means no language has been chosen yet.
        if (language == 0)
        {
            language = LanguageBase.GetDeviceLanguage();
        }
        LanguageBase.SetLanguage(language);
        if(PlayerPrefs.GetString("DearPlayer") == "yes")
        {
            newplayerMsg.gameObject.SetActive(false);
            menu2.gameObject.SetActive(true);
        }
        else
        {
            newplayerMsg.gameObject.SetActive(true);
            menu1.gameObject.SetActive(true);
        }
        if(language == (int)GameDefine.Language.zh_hans 
            || language == (int)GameDefine.Language.zh_hant)
        {
            title.Find("text_name1").gameObject.SetActive(true);
        }
        else
        {
            title.Find("text_name2").gameObject.SetActive(true);
        }

        // Set only here, so OpenLanguageUI must not run before Start.
        LanguageNames = new string[] { "简体中文", "繁體中文", "English", "日本語" };
        GameLogic.MusicInit();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
