/*
 * Runs the new-project setup window. OpenWindow(0) fills the summary panel from GameData.Player's
 * current picks and trait points. Modes 1 to 3 build option lists by cloning a template child in
 * each grid. Picking an option stores it in a cur_sel_* field, clears the clones through
 * CloseWindow and rewrites one summary label through RefreshUI. Trait points are edited on a local
 * copy that only ConfirmChangeTraitPoint writes back, so OpenWindow(4) must run before
 * ChangeTraitPoint. StartMaking copies the picks and the name into the current-game fields unless
 * the player is already working.
 */
using LitJson;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class ChooseGameType : MonoBehaviour
{
    public Transform UI_chooseGameType;
    public SystemMsg sysmsg;
    /// <summary>
    /// Child "window" of UI_chooseGameType, looked up once in Start; every other method searches
    /// beneath it, so Start must have run before any of them is called.
    /// </summary>
    Transform UI_window;

    /// <summary>
    /// Working copy of the three trait values while the trait sub-window is open; OpenWindow(4)
    /// fills it and it reaches GameData.Player only on confirm.
    /// </summary>
    int[] TraitPoints;
    /// <summary>
    /// Points still unspent in the working copy: GameData.Player.TraitPoint minus the sum of
    /// TraitPoints, kept in step by ChangeTraitPoint.
    /// </summary>
    int TraitPoint_left;

    string startname;//开局默认“你的游戏”
    /// <summary>
    /// Kept between openings; StartMaking compares it with startname to decide whether to
    /// substitute a default, then resets it to startname.
    /// </summary>
    string tempName;//暂存名字

    // Use this for initialization
    void Start()
    {
        UI_window = UI_chooseGameType.Find("window");
        // startname and tempName start as the same localized string so StartMaking can tell
        // whether the name was ever edited.
        startname = LanguageBase.GetString(493);
        tempName = LanguageBase.GetString(493);
    }

    /*type: back 1, gametype 2, devtype 3*/
    public void RefreshUI(int uiType,int ID)
    {
        // ID indexes the Name table of the matching config; any other uiType does nothing. Only
        // one label is rewritten, while OpenWindow(0) rewrites all of them.
        if(uiType == 1)
        {
            UI_window.Find("img_choice").Find("txt_back").Find("back").GetComponent<Text>().text = 
                LanguageBase.GetString(GameConfig.GameBack.Name[ID]);
        }
        else if(uiType == 2)
        {
            UI_window.Find("img_choice").Find("txt_gametype").Find("gametype").GetComponent<Text>().text =
                LanguageBase.GetString(GameConfig.GameType.Name[ID]);
        }
        else if(uiType == 3)
        {
            UI_window.Find("img_choice").Find("txt_devtype").Find("devtype").GetComponent<Text>().text =
                LanguageBase.GetString(GameConfig.GameDevType.Name[ID]);
        }
    }

    /*type: main 0, back 1, gametype 2, devtype 3*/
    public void OpenWindow(int uiType)
    {
        if(uiType == 0)
        {
            // Mode 0 shows the whole window and refills every summary label from the player's
            // stored picks, name and trait points.
            UI_chooseGameType.gameObject.SetActive(true);
            UI_window.Find("img_choice").Find("txt_back").Find("back").GetComponent<Text>().text =
            LanguageBase.GetString(GameConfig.GameBack.Name[GameData.Player.cur_sel_GameBack]);
            UI_window.Find("img_choice").Find("txt_gametype").Find("gametype").GetComponent<Text>().text =
                LanguageBase.GetString(GameConfig.GameType.Name[GameData.Player.cur_sel_GameType]);
            UI_window.Find("img_choice").Find("txt_devtype").Find("devtype").GetComponent<Text>().text =
                LanguageBase.GetString(GameConfig.GameDevType.Name[GameData.Player.cur_sel_GameDevType]);
            UI_window.Find("img_choice").Find("txt_platform").Find("platform").GetComponent<Text>().text =
                GameData.GetGamePlatform(-1);
            UI_window.Find("img_choice").Find("txt_name").GetComponent<Text>().text = tempName;

            UpdateTraitPoint_chooseUI();

            // The back button appears only after GameDefine.window_delay seconds; Invoke finds
            // Btn_back by its name string, so renaming that method breaks this call.
            Invoke("Btn_back", GameDefine.window_delay);
        }
        else if(uiType == 1)
        {
            // CloseWindow(1) destroys every grid child whose OptionData ID is not -99, so the
            // template "back" must carry -99 to survive and be cloned again.
            UI_window.Find("choices").gameObject.SetActive(true);
            Transform scroll_back = UI_window.Find("choices").Find("scroll_back");
            scroll_back.gameObject.SetActive(true);
            for (int i = 0; i < GameConfig.GameBack.Name.Length; i++)
            {
                // Each opening appends new clones; without CloseWindow(1) between two openings the
                // list would hold duplicates.
                Transform item = Instantiate(scroll_back.Find("grid").Find("back"));
                item.SetParent(scroll_back.Find("grid"), false);

                int id = i;
                string level = "Lv." + GameData.Player.GameBackLevel[i].ToString();
                // Level 0 marks a locked background: its ID becomes -1, which Select_GameBack
                // rejects, and it is drawn grey. Example: GameBackLevel {2,0} gives IDs 0 and -1,
                // labelled "Lv.2" and the locked text.
                if(GameData.Player.GameBackLevel[i] == 0)
                {
                    id = -1;
                    level = LanguageBase.GetString(494);
                    item.gameObject.GetComponent<Image>().color = new Color(0.66f, 0.66f, 0.66f);
                }
                else
                {
                    item.gameObject.GetComponent<Image>().color = new Color(0.87f, 0.59f, 0.54f);
                }

                item.gameObject.GetComponent<OptionData>().ID = id;
                item.Find("name").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameBack.Name[i]);
                item.Find("level").gameObject.GetComponent<Text>().text = level;
                item.gameObject.SetActive(true);
            }
        }
        else if (uiType == 2)
        {
            // Same scheme as mode 1 for game types: GameTypeLevel decides the lock and
            // Select_GameType rejects ID -1.
            UI_window.Find("choices").gameObject.SetActive(true);
            Transform scroll_gametype = UI_window.Find("choices").Find("scroll_gametype");
            scroll_gametype.gameObject.SetActive(true);
            for (int i = 0; i < GameConfig.GameType.Name.Length; i++)
            {
                Transform item = Instantiate(scroll_gametype.Find("grid").Find("gametype"));
                item.SetParent(scroll_gametype.Find("grid"), false);

                int id = i;
                string level = "Lv." + GameData.Player.GameTypeLevel[i].ToString();
                if (GameData.Player.GameTypeLevel[i] == 0)
                {
                    id = -1;
                    level = LanguageBase.GetString(494);
                    item.gameObject.GetComponent<Image>().color = new Color(0.66f, 0.66f, 0.66f);
                }
                else
                {
                    item.gameObject.GetComponent<Image>().color = new Color(0.87f, 0.54f, 0.8f);
                }

                item.gameObject.GetComponent<OptionData>().ID = id;
                item.Find("name").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameType.Name[i]);
                item.Find("level").gameObject.GetComponent<Text>().text = level;
                item.gameObject.SetActive(true);
            }
        }
        else if (uiType == 3)
        {
            // Dev types have no lock: every clone gets its index as ID and shows a description.
            // Indices 1 and 2 get their own tint, and the others keep the template's colour.
            UI_window.Find("choices").gameObject.SetActive(true);
            Transform scroll_devtype = UI_window.Find("choices").Find("scroll_devtype");
            scroll_devtype.gameObject.SetActive(true);
            for (int i = 0; i < GameConfig.GameDevType.Name.Length; i++)
            {
                Transform item = Instantiate(scroll_devtype.Find("grid").Find("devtype"));
                item.SetParent(scroll_devtype.Find("grid"), false);

                item.gameObject.GetComponent<OptionData>().ID = i;
                item.Find("name").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameDevType.Name[i]);
                item.Find("desc").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameDevType.Desc[i]);

                if(i == 1)
                {
                    item.gameObject.GetComponent<Image>().color = new Color(1f, 1f, 0.8f);
                }
                else if(i == 2)
                {
                    item.gameObject.GetComponent<Image>().color = new Color(0.48f, 0.93f, 0.93f);
                }
                item.gameObject.SetActive(true);
            }
        }
        else if(uiType == 4)
        {
            // A fresh array is made each time, so closing without confirming discards the edits.
            TraitPoints = new int[]{GameData.Player.cur_GameTraitPoints[0],
            GameData.Player.cur_GameTraitPoints[1],GameData.Player.cur_GameTraitPoints[2]};
            // Example: TraitPoint 10 with saved values 3, 2, 1 leaves 4.
            TraitPoint_left = GameData.Player.TraitPoint - (TraitPoints[0] + TraitPoints[1] + TraitPoints[2]);
            UpdateTraitPoint();
            UI_window.Find("traitPoints").gameObject.SetActive(true);
        }
        else if (uiType == 5)
        {
            UI_window.Find("createname").gameObject.SetActive(true);
        }
    }

    void Btn_back()
    {
        UI_chooseGameType.Find("btn_back").gameObject.SetActive(true);
    }

    /*type: main 0, back 1, gametype 2, devtype 3*/
    public void CloseWindow(int uiType)
    {
        // Hiding the back button again means the delayed enable in OpenWindow(0) starts from
        // hidden next time.
        if(uiType == 0)
        {
            UI_chooseGameType.gameObject.SetActive(false);
            UI_chooseGameType.Find("btn_back").gameObject.SetActive(false);
        }
        else if(uiType == 1)
        {
            // Destroy is deferred to the end of the frame, so the children stay in place while the
            // loop runs. Every child is read for OptionData, so each one needs that component.
            foreach (Transform child in UI_window.Find("choices").Find("scroll_back").Find("grid"))
            {
                if (child.gameObject.GetComponent<OptionData>().ID != -99)
                {
                    Destroy(child.gameObject);
                }
            }

            UI_window.Find("choices").gameObject.SetActive(false);
            UI_window.Find("choices").Find("scroll_back").gameObject.SetActive(false);
        }
        else if(uiType == 2)
        {
            foreach (Transform child in UI_window.Find("choices").Find("scroll_gametype").Find("grid"))
            {
                if (child.gameObject.GetComponent<OptionData>().ID != -99)
                {
                    Destroy(child.gameObject);
                }
            }

            UI_window.Find("choices").gameObject.SetActive(false);
            UI_window.Find("choices").Find("scroll_gametype").gameObject.SetActive(false);
        }
        else if (uiType == 3)
        {
            foreach (Transform child in UI_window.Find("choices").Find("scroll_devtype").Find("grid"))
            {
                if (child.gameObject.GetComponent<OptionData>().ID != -99)
                {
                    Destroy(child.gameObject);
                }
            }

            UI_window.Find("choices").gameObject.SetActive(false);
            UI_window.Find("choices").Find("scroll_devtype").gameObject.SetActive(false);
        }
        else if(uiType == 4)
        {
            // Only hides the panel; the working copy is not saved.
            UI_window.Find("traitPoints").gameObject.SetActive(false);
        }
        else if (uiType == 5)
        {
            UI_window.Find("createname").gameObject.SetActive(false);
        }
    }

    public void Select_GameBack(GameObject btn)
    {
        int id = btn.gameObject.GetComponent<OptionData>().ID;
        if(id == -1)//未解锁
        {
            // For a locked option, a message is shown and the list stays open with the previous
            // pick unchanged.
            string info = LanguageBase.GetString(495);
            sysmsg.Msg(info);
            return;
        }
        // The pick is stored first, then the list is closed and only the background label is
        // rewritten.
        GameData.Player.cur_sel_GameBack = id;
        CloseWindow(1);
        RefreshUI(1,id);
    }

    public void Select_GameType(GameObject btn)
    {
        int id = btn.gameObject.GetComponent<OptionData>().ID;
        if (id == -1)//未解锁
        {
            string info = LanguageBase.GetString(496);
            sysmsg.Msg(info);
            return;
        }
        
        GameData.Player.cur_sel_GameType = id;
        CloseWindow(2);
        RefreshUI(2, id);
    }

    public void Select_GameDevType(GameObject btn)
    {
        // No lock check here: every ID set in OpenWindow(3) is a valid index.
        GameData.Player.cur_sel_GameDevType = btn.gameObject.GetComponent<OptionData>().ID;
        CloseWindow(3);
        RefreshUI(3, btn.gameObject.GetComponent<OptionData>().ID);
    }

    public void ChangeTraitPoint(int param)
    {
        //值相反：i, -i
        int step = 1;
        // param is 1-based and signed: +n adds one point to trait n-1 and -n removes one. Example:
        // param -2 gives step -1 and index 1.
        int index;
        if(param < 0)
        {
            step = -1;//减少
            index = -param - 1;
        }
        else
        {
            index = param - 1;
        }

        //调整前判断
        if(step + (TraitPoints[0] + TraitPoints[1] + TraitPoints[2]) > GameData.Player.TraitPoint)
        {
            // Rejects a step that would push the total past GameData.Player.TraitPoint. Example:
            // limit 6 with values 3, 2, 1 and param 1 gives 7 > 6, so nothing changes.
            return;
        }
        // Keeps each trait at zero or above, so removing a point from an empty trait is ignored.
        if(TraitPoints[index] + step < 0)
        {
            return;
        }

        // The trait and the remaining count move in opposite directions, keeping their sum equal
        // to TraitPoint as set in OpenWindow(4).
        TraitPoints[index] += step;
        TraitPoint_left -= step;

        UpdateTraitPoint();
    }

    public void UpdateTraitPoint()
    {
        // Redraws the working copy in the trait sub-window, not the saved values.
        UI_window.Find("traitPoints").Find("trait_0").Find("num").GetComponent<Text>().text = TraitPoints[0].ToString();
        UI_window.Find("traitPoints").Find("trait_1").Find("num").GetComponent<Text>().text = TraitPoints[1].ToString();
        UI_window.Find("traitPoints").Find("trait_2").Find("num").GetComponent<Text>().text = TraitPoints[2].ToString();
        UI_window.Find("traitPoints").Find("txt_left").Find("num").GetComponent<Text>().text = TraitPoint_left.ToString();
    }

    public void UpdateTraitPoint_chooseUI()
    {
        // Shows the saved values on the summary panel; the working copy is not read here.
        UI_window.Find("img_choice").Find("trait").Find("Image0").Find("txt_0")
            .GetComponent<Text>().text = GameData.Player.cur_GameTraitPoints[0].ToString();
        UI_window.Find("img_choice").Find("trait").Find("Image1").Find("txt_1")
            .GetComponent<Text>().text = GameData.Player.cur_GameTraitPoints[1].ToString();
        UI_window.Find("img_choice").Find("trait").Find("Image2").Find("txt_2")
            .GetComponent<Text>().text = GameData.Player.cur_GameTraitPoints[2].ToString();
    }

    public void ConfirmChangeTraitPoint()
    {
        // Re-checks the total before saving; on failure nothing is written and the sub-window
        // stays open.
        if(TraitPoints[0] + TraitPoints[1] + TraitPoints[2] > GameData.Player.TraitPoint)
        {
            sysmsg.Msg("error, close to try again");
            return;
        }
        // Copies element by element into the player's existing array rather than replacing it.
        GameData.Player.cur_GameTraitPoints[0] = TraitPoints[0];
        GameData.Player.cur_GameTraitPoints[1] = TraitPoints[1];
        GameData.Player.cur_GameTraitPoints[2] = TraitPoints[2];
        UpdateTraitPoint_chooseUI();

        CloseWindow(4);
    }

    public void CreateName(Text name)
    {
        // Empty input keeps the previous tempName, so the label is simply rewritten with the old
        // name.
        if(name.text != "")
        {
            tempName = name.text;
        }

        UI_window.Find("img_choice").Find("txt_name").GetComponent<Text>().text = tempName;

        CloseWindow(5);
    }

    public void StartMaking()
    {
        string info = "";
        // While IsWorking is 1, only a message is shown and the window stays open with nothing
        // changed.
        if(GameData.Player.IsWorking == 1)
        {
            info = LanguageBase.GetString(497);
        }
        else
        {
            info = LanguageBase.GetString(498);
            CloseWindow(0);

            GameLogic.Resume();//取消暂停

            // If the name still equals the startname default, a different localized string becomes
            // the project name.
            if (tempName == startname)
            {
                tempName = LanguageBase.GetString(475);
            }
            // The new game ID is one more than the length of the int array stored under "GameIds"
            // via PlayerPrefsX. Example: three stored IDs give 4.
            GameData.Player.cur_GameName = tempName;
            //设置游戏id
            GameData.Player.cur_GameId = PlayerPrefsX.GetIntArray("GameIds").Length + 1;
            // The picks reach the cur_Game* fields only here, so later changes to the cur_sel_*
            // values leave this game unchanged.
            GameData.Player.cur_GameBack = GameData.Player.cur_sel_GameBack;
            GameData.Player.cur_GameType = GameData.Player.cur_sel_GameType;
            GameData.Player.cur_GameDevType = GameData.Player.cur_sel_GameDevType;
            // Reset so the next opening shows the default name again.
            tempName = startname;
            
        }

        // A message is shown in both branches, either the busy text or the start text.
        sysmsg.Msg(info);
    }
}
