/*
 * Fills a game-list panel with rows copied from a template child named "game" in one of two scroll
 * grids: "scroll" for the top list and "scroll_all" for the full list. OpenWindow shows the right
 * grid through SetSelect, clears old rows with Remove in most cases, adds a row for each game id
 * except the player's current game, and schedules the back button to appear after a delay. Each
 * row stores its game id in OptionData. OpenGameInfo reads that id to fill the detail panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameList : MonoBehaviour {
    public Transform UI_gamelist;

    /// <summary>
    /// Windows 1 and 2 fill the top grid. Only window 2 clears old rows first, so reopening with 1
    /// adds new rows after the ones already there. Any other value clears both grids and fills the
    /// full grid.
    /// </summary>
    public void OpenWindow(int window)
    {
        UI_gamelist.gameObject.SetActive(true);

        int [] gids;
        if (window == 1 || window == 2)
        {
            SetSelect(1);
            if (window == 2) {
                Remove();
            }
            gids = GameData.GetTopGame(GameDefine.personTop);
            for (int i = 0; i < gids.Length; i++)
            {
                // The player's current game is left out of both lists.
                if (gids[i] != GameData.Player.cur_GameId)
                    Clone(gids, i, "scroll");
            }
        }
        else
        {
            SetSelect(0);
            Remove();
            gids = GameData.GetGameList();
            // The list is walked backwards, and each clone becomes the last child, so the grid
            // shows the ids in reverse order. For example, ids [3,5,8] with current game 5 give
            // rows 8 then 3.
            for (int i = gids.Length - 1; i >= 0; i--)
            {
                if (gids[i] != GameData.Player.cur_GameId)
                {
                    Clone(gids, i, "scroll_all");
                }
            }
        }
        // Invoke looks the method up by its name string, so renaming Btn_back stops the back
        // button from appearing without any error. CloseWindow hides the button again for the next
        // open.
        Invoke("Btn_back", GameDefine.window_delay);
    }
    void Btn_back()
    {
        UI_gamelist.Find("btn_back").gameObject.SetActive(true);
    }


    /// <summary>
    /// Find matches the exact name "game", so the clones, which are named "game(Clone)", are never
    /// picked up as the template.
    /// </summary>
    void Clone(int[] games, int index, string scroll)
    {
        Transform grid = UI_gamelist.Find("window").Find(scroll).Find("grid");
        Transform cloneR = Instantiate(grid.Find("game"));
        cloneR.SetParent(grid, false);
        int gid = games[index];
        // OpenGameInfo reads this ID when the row is clicked. Any value other than -99 also marks
        // the row for removal when the grids are cleared.
        cloneR.gameObject.GetComponent<OptionData>().ID = gid;
        cloneR.Find("name").gameObject.GetComponent<Text>().text = GameData.GetGameName(gid);
        cloneR.Find("user").gameObject.GetComponent<Text>().text = GameData.GetGamePlayerNum(gid).ToString();
        string[] gradeRating = GameData.GetGameGrade(gid);
        // Only the first entry of the grade array is shown.
        cloneR.Find("grade").gameObject.GetComponent<Text>().text = gradeRating[0];
        cloneR.Find("earning").gameObject.GetComponent<Text>().text = GameData.GetGameEarnings(gid).ToString();
        cloneR.gameObject.SetActive(true);
        // Tip is hidden as soon as any row is added, and nothing in this class turns it back on.
        UI_gamelist.Find("window").Find("Tip").gameObject.SetActive(false);
    }

    /// <summary>
    /// Index 1 shows the top grid and marks the top10 tab image. Any other value shows the full
    /// grid and marks the all tab.
    /// </summary>
    void SetSelect(int index)
    {
        if(index == 1)
        {
            UI_gamelist.Find("window").Find("scroll").gameObject.SetActive(true);
            UI_gamelist.Find("window").Find("scroll_all").gameObject.SetActive(false);
            UI_gamelist.Find("window").Find("btn_top10").Find("Image").gameObject.SetActive(true);
            UI_gamelist.Find("window").Find("btn_all").Find("Image").gameObject.SetActive(false);
        }
        else
        {
            UI_gamelist.Find("window").Find("scroll").gameObject.SetActive(false);
            UI_gamelist.Find("window").Find("scroll_all").gameObject.SetActive(true);
            UI_gamelist.Find("window").Find("btn_top10").Find("Image").gameObject.SetActive(false);
            UI_gamelist.Find("window").Find("btn_all").Find("Image").gameObject.SetActive(true);
        }
    }




    public void CloseWindow()
    {

        Transform grid1 = UI_gamelist.Find("window").Find("scroll").Find("grid");
        Transform grid2 = UI_gamelist.Find("window").Find("scroll_all").Find("grid");
        UI_gamelist.gameObject.SetActive(false);
        foreach (Transform item in grid1)
        {
            // Every grid child needs an OptionData, or GetComponent returns null and this line
            // throws. Children with ID -99 are kept, so the template must carry that ID; otherwise
            // it is destroyed and the next Clone fails to find it. Destroy takes effect at the end
            // of the frame, so it does not disturb this loop.
            if(item.gameObject.GetComponent<OptionData>().ID != -99)
                Destroy(item.gameObject);
        }
        foreach (Transform item in grid2)
        {
            if(item.gameObject.GetComponent<OptionData>().ID != -99)
                Destroy(item.gameObject);
        }

        UI_gamelist.Find("btn_back").gameObject.SetActive(false);
    }

    void Remove()
    {
        Transform grid1 = UI_gamelist.Find("window").Find("scroll").Find("grid");
        Transform grid2 = UI_gamelist.Find("window").Find("scroll_all").Find("grid");
        foreach (Transform item in grid1)
        {
            if(item.gameObject.GetComponent<OptionData>().ID != -99)
                Destroy(item.gameObject);
        }
        foreach (Transform item in grid2)
        {
            if(item.gameObject.GetComponent<OptionData>().ID != -99)
                Destroy(item.gameObject);
        }
    }

    public void OpenGameInfo(GameObject btn)
    {
        int i = btn.GetComponent<OptionData>().ID;
        Transform gameinfo = UI_gamelist.Find("window").Find("gameinfo");
        Transform img_info = UI_gamelist.Find("window").Find("gameinfo").Find("img_info");
        gameinfo.gameObject.SetActive(true);
        img_info.Find("txt_name").gameObject.GetComponent<Text>().text = GameData.GetGameName(i);
        img_info.Find("txt_back").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetGameBack(i);
        img_info.Find("txt_gametype").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetGameType(i);
        img_info.Find("txt_devtype").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetGameDevType(i);
        img_info.Find("txt_platform").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetGamePlatform(i);
        img_info.Find("txt_grade").Find("Text").gameObject.GetComponent<Text>().text = GameData.GetGameGrade(i)[0];
        img_info.Find("txt_earing").Find("Text").gameObject.GetComponent<Text>().text =GameData.GetGameEarnings(i).ToString();
        // Each score goes to a child named score_0, score_1 and so on under txt_score. A score
        // with no matching label makes Find return null, and the assignment throws.
        int[] scores = GameData.GetGame_Scores(i);
        for(int j = 0; j < scores.Length; j++)
        {          
            img_info.Find("txt_score").Find("score_"+j.ToString()).gameObject.GetComponent<Text>().text = scores[j].ToString();
        }
        img_info.Find("txt_player").Find("player_0").gameObject.GetComponent<Text>().text = GameData.GetGamePlayerNum(i).ToString();   
    }
    public void CloseGameInfo()
    {
        UI_gamelist.Find("window").Find("gameinfo").gameObject.SetActive(false);
    }


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
