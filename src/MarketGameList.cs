/*
 * Fills a single grid with the market's top games, copying the template row "game" for each id
 * except the player's current game. The rows show rank, name, company and earnings, and each row
 * stores its id for OpenGameInfo. Opening the list also hides the Canvas "mobile" page and delays
 * the back button. CloseWindow removes every row whose ID is not -99.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarketGameList : MonoBehaviour {
    public Transform UI_gamelist;

    public void OpenWindow()
    {
        UI_gamelist.gameObject.SetActive(true);

        int [] gids;

        gids = GameData.GetMarketTopGame(GameDefine.marketTop);
        for (int i = 0; i < gids.Length; ++i)
        {
            int gid = gids[i];
            if (gid != GameData.Player.cur_GameId)
            {
                Transform grid = UI_gamelist.Find("window").Find("scroll").Find("grid");
                Transform cloneR = Instantiate(grid.Find("game"));
                cloneR.SetParent(grid, false);
                cloneR.gameObject.GetComponent<OptionData>().ID = gid;
                // Rank comes from the position in the returned array, not from the count of rows
                // made, so skipping the current game leaves a gap. For example, ids [4,9,2] with
                // current game 9 give ranks 1 and 3.
                cloneR.Find("order").gameObject.GetComponent<Text>().text = (i + 1).ToString();
                cloneR.Find("name").gameObject.GetComponent<Text>().text = GameData.GetAnyGameName(gid);
                cloneR.Find("company").gameObject.GetComponent<Text>().text = GameData.GetAnyGameCompany(gid);
                cloneR.Find("earning").gameObject.GetComponent<Text>().text = GameData.GetAnyGameEarning(gid).ToString();
                // Only ids below GameDefine.marketIDBase turn on the share button. Other rows keep
                // whatever state the template has.
                if (gid < GameDefine.marketIDBase)
                {
                    cloneR.Find("btn_share").gameObject.SetActive(true);
                }
                cloneR.gameObject.SetActive(true);
            }
        }

        // The "mobile" page under Canvas is hidden next, and this class never shows it again.
        Invoke("Btn_back", GameDefine.window_delay);

        //disable mobile page
        GameObject.Find("Canvas").transform.Find("mobile").gameObject.SetActive(false);
    }
    void Btn_back()
    {
        UI_gamelist.Find("btn_back").gameObject.SetActive(true);
    }

    /// <summary>
    /// Rows are cleared only here and not when the window opens, so opening twice without closing
    /// lists the games twice.
    /// </summary>
    public void CloseWindow()
    {

        Transform grid1 = UI_gamelist.Find("window").Find("scroll").Find("grid");
        UI_gamelist.gameObject.SetActive(false);
        foreach (Transform item in grid1)
        {
            if(item.gameObject.GetComponent<OptionData>().ID != -99)
                Destroy(item.gameObject);
        }

        UI_gamelist.Find("btn_back").gameObject.SetActive(false);
    }

    public void OpenGameInfo(GameObject btn)
    {
        int i = btn.GetComponent<OptionData>().ID;
        Transform gameinfo = UI_gamelist.Find("window").Find("gameinfo");
        Transform img_info = UI_gamelist.Find("window").Find("gameinfo").Find("img_info");
        gameinfo.gameObject.SetActive(true);
        img_info.Find("txt_name").gameObject.GetComponent<Text>().text = GameData.GetAnyGameName(i);
        img_info.Find("txt_back").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetAnyGameBack(i);
        img_info.Find("txt_gametype").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetAnyGameType(i);
        img_info.Find("txt_company").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetAnyGameCompany(i);
        img_info.Find("txt_earing").Find("Text").gameObject.GetComponent<Text>().text =GameData.GetAnyGameEarning(i).ToString();
    }
    public void CloseGameInfo()
    {
        UI_gamelist.Find("window").Find("gameinfo").gameObject.SetActive(false);

    }
}
