/*
 * Builds an upgrade window with two card lists, one for GameConfig.GameBack items and one for
 * GameConfig.GameType items. OpenWindow clears old cards, switches tabs and clones a template card
 * per item from the player's current levels. Card buttons call UpgradeBack or UpgradeType, which
 * spend GameData.Player.Exp, raise the level and, after three seconds, rebuild the same list
 * through OpenWindow. Templates keep OptionData ID -99 and are never destroyed, while clones get
 * their item index.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UpgradeBackType : MonoBehaviour
{
    /// <summary>
    /// This is the root of the window, and every lookup goes through fixed child names under it, so
    /// renaming a child in the scene breaks the matching Find call.
    /// </summary>
    public Transform UI_upgradeBackType;
    public SystemMsg systemMsg;
    public Text money;
    
    public void OpenWindow(int window)
    {
        UI_upgradeBackType.gameObject.SetActive(true);
        Remove();
        if(window == 1){
            SetSelect(1);
        }else{
            SetSelect(0);
        }
        Clone(window);
        // The outer btn_back is a direct child of the root, not the tab of the same name inside
        // window. It appears only after GameDefine.window_delay, and CloseWindow hides it again.
        Invoke("Btn_back",GameDefine.window_delay);
    }

    private void Btn_back(){
        UI_upgradeBackType.Find("btn_back").gameObject.SetActive(true);
    }
    /// <summary>
    /// Index 1 activates scroll_back and the marker Image on the btn_back tab and hides the
    /// scroll_type pair; any other index does the reverse.
    /// </summary>
    private void SetSelect(int index){
        if(index == 1){
            UI_upgradeBackType.Find("window").Find("scroll_back").gameObject.SetActive(true);
            UI_upgradeBackType.Find("window").Find("scroll_type").gameObject.SetActive(false);
            UI_upgradeBackType.Find("window").Find("btn_back").Find("Image").gameObject.SetActive(true);
            UI_upgradeBackType.Find("window").Find("btn_type").Find("Image").gameObject.SetActive(false);
        }else{
            UI_upgradeBackType.Find("window").Find("scroll_back").gameObject.SetActive(false);
            UI_upgradeBackType.Find("window").Find("scroll_type").gameObject.SetActive(true);
            UI_upgradeBackType.Find("window").Find("btn_back").Find("Image").gameObject.SetActive(false);
            UI_upgradeBackType.Find("window").Find("btn_type").Find("Image").gameObject.SetActive(true);
        }
    }

    private void Clone(int index){
        if(index == 1){
            // One card is made per entry of Name, and IconPath, Cost and
            // GameData.Player.GameBackLevel are indexed by the same i, so they need at least as
            // many entries.
            for(int i = 0;i<GameConfig.GameBack.Name.Length;i++){
                Transform grid = UI_upgradeBackType.Find("window").Find("scroll_back").Find("grid");
                int itemlevel =GameData.Player.GameBackLevel[i];
                //克隆
                Transform card = Instantiate(grid.Find("back"));
                card.SetParent(grid,false);
                card.gameObject.GetComponent<OptionData>().ID = i;//编号
                card.Find("Button").gameObject.GetComponent<OptionData>().ID = i;
                //设置数值
                Texture2D texIcon = Resources.Load(GameConfig.GameBack.IconPath[i]) as Texture2D;
                Sprite icon = Sprite.Create(texIcon, new Rect(new Vector2(0, 0), new Vector2(texIcon.width, texIcon.height)), new Vector2(0.5f, 0.5f));
                card.Find("icon").gameObject.GetComponent<Image>().sprite = icon;
                card.Find("icon").Find("name").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameBack.Name[i]);
                card.Find("icon").Find("level").gameObject.GetComponent<Text>().text = "Lv."+itemlevel.ToString();
                string desc = "";
                // Effect is one array indexed by level and shared by every item, so its length
                // sets the top level, while Cost is indexed per item and per level.
                if(itemlevel < (GameConfig.GameBack.Effect.Length-1)){//不是最高级
                    // With Effect {0.1, 0.2, 0.3} and itemlevel 1, the check 1 < 2 holds, so desc
                    // begins with 30%, string 501 is formatted with 20, and the price shows
                    // Cost[i][2]. The int cast truncates, so 0.155 shows as 15.
                    desc = ((int)(GameConfig.GameBack.Effect[itemlevel+1]*100)).ToString() + "%"+string.Format(LanguageBase.GetString(501),((int)(GameConfig.GameBack.Effect[itemlevel]*100)).ToString());
                    card.Find("money").gameObject.GetComponent<Text>().text = GameConfig.GameBack.Cost[i][itemlevel+1].ToString();
                    // A next-level cost of -1 keeps the level from being bought here: the price
                    // shows ???, the button is hidden and string 502 goes into toplevel.
                    if(GameConfig.GameBack.Cost[i][itemlevel+1] == -1){
                        card.Find("money").gameObject.GetComponent<Text>().text = "???";
                        card.Find("Button").gameObject.SetActive(false);
                        card.Find("toplevel").gameObject.GetComponent<Text>().text = LanguageBase.GetString(502);
                    }
                }else{//最高级
                    desc = ((int)(GameConfig.GameBack.Effect[itemlevel]*100)).ToString() + "%";
                    card.Find("money").gameObject.GetComponent<Text>().text = "--";
                    card.Find("Button").gameObject.SetActive(false);
                }
                card.Find("desc").gameObject.GetComponent<Text>().text = LanguageBase.GetString(503) + desc;
                card.gameObject.SetActive(true);
            }
        }else{
            // This branch takes the same steps as the GameBack branch, using GameConfig.GameType,
            // GameData.Player.GameTypeLevel and the type template in scroll_type.
            for(int i = 0;i<GameConfig.GameType.Name.Length;i++){
                Transform grid = UI_upgradeBackType.Find("window").Find("scroll_type").Find("grid");
                int itemlevel =GameData.Player.GameTypeLevel[i];
                //克隆
                Transform card = Instantiate(grid.Find("type"));
                card.SetParent(grid,false);
                card.gameObject.GetComponent<OptionData>().ID = i;//编号
                card.Find("Button").gameObject.GetComponent<OptionData>().ID = i;
                //设置数值
                Texture2D texIcon = Resources.Load(GameConfig.GameType.IconPath[i]) as Texture2D;
                Sprite icon = Sprite.Create(texIcon, new Rect(new Vector2(0, 0), new Vector2(texIcon.width, texIcon.height)), new Vector2(0.5f, 0.5f));
                card.Find("icon").gameObject.GetComponent<Image>().sprite = icon;
                card.Find("icon").Find("name").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.GameType.Name[i]);
                card.Find("icon").Find("level").gameObject.GetComponent<Text>().text = "Lv."+itemlevel.ToString();
                string desc = "";
                if(itemlevel < (GameConfig.GameType.Effect.Length-1)){//不是最高级
                    desc = ((int)(GameConfig.GameType.Effect[itemlevel+1]*100)).ToString() + "%"+string.Format(LanguageBase.GetString(501),((int)(GameConfig.GameType.Effect[itemlevel]*100)).ToString());
                    card.Find("money").gameObject.GetComponent<Text>().text = GameConfig.GameType.Cost[i][itemlevel+1].ToString();
                    if(GameConfig.GameType.Cost[i][itemlevel+1] == -1){
                        card.Find("money").gameObject.GetComponent<Text>().text = "???";
                        card.Find("Button").gameObject.SetActive(false);
                        card.Find("toplevel").gameObject.GetComponent<Text>().text = LanguageBase.GetString(502);
                    }
                }else{//最高级
                    desc = ((int)(GameConfig.GameType.Effect[itemlevel]*100)).ToString() + "%";
                    card.Find("money").gameObject.GetComponent<Text>().text = "--";
                    card.Find("Button").gameObject.SetActive(false);
                }
                card.Find("desc").gameObject.GetComponent<Text>().text = LanguageBase.GetString(503) + desc;
                card.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides the window first, then destroys every clone in both grids so the next OpenWindow
    /// starts from the templates alone.
    /// </summary>
    public void CloseWindow()
    {
        Transform grid1 = UI_upgradeBackType.Find("window").Find("scroll_back").Find("grid");
        Transform grid2 = UI_upgradeBackType.Find("window").Find("scroll_type").Find("grid");
        UI_upgradeBackType.gameObject.SetActive(false); 
        foreach(Transform item in grid1){
            // Every child of the grid must carry OptionData, and ID -99 marks the template, which
            // is kept.
            if(item.gameObject.GetComponent<OptionData>().ID != -99){
                Destroy(item.gameObject);
            }
        }
        foreach(Transform item in grid2){
            if(item.gameObject.GetComponent<OptionData>().ID != -99){
                Destroy(item.gameObject);
            }
        }
        UI_upgradeBackType.Find("btn_back").gameObject.SetActive(false);
    }

    private void Remove(){
        Transform grid1 = UI_upgradeBackType.Find("window").Find("scroll_back").Find("grid");
        Transform grid2 = UI_upgradeBackType.Find("window").Find("scroll_type").Find("grid");
        foreach(Transform item in grid1){
            if(item.gameObject.GetComponent<OptionData>().ID != -99){
                Destroy(item.gameObject);
            }
        }
        foreach(Transform item in grid2){
            if(item.gameObject.GetComponent<OptionData>().ID != -99){
                Destroy(item.gameObject);
            }
        }
    }

    /// <summary>
    /// Clone hides the button at the top level and when the next cost is -1, so through a card
    /// button this runs only with a listed price.
    /// </summary>
    public void UpgradeBack(GameObject btn){
        int index = btn.gameObject.GetComponent<OptionData>().ID;
        int expneeded = GameConfig.GameBack.Cost[index][GameData.Player.GameBackLevel[index]+1];
        if(GameData.Player.Exp < expneeded){
            //踏练值不足
			string msg = LanguageBase.GetString(504);
            systemMsg.Msg(msg);
            return;
        }
		// Exp and the level change at once; only the finishing message and the list rebuild wait
		// for the delay.
		GameData.Player.Exp -= expneeded;
        GameData.Player.GameBackLevel[index] += 1;
        money.text = GameData.Player.Exp.ToString();
        //播放背诵
        GameLogic.OpenDoingMsg(LanguageBase.GetString(505));
        // After 3 seconds, Msg_FinishLearn1 closes the in-progress message shown by OpenDoingMsg
        // and redraws the GameBack list with the new level.
        Invoke("Msg_FinishLearn1",3f);
    }
	
	public void UpgradeType(GameObject btn){
        int index = btn.gameObject.GetComponent<OptionData>().ID;
        int expneeded = GameConfig.GameType.Cost[index][GameData.Player.GameTypeLevel[index]+1];
        if(GameData.Player.Exp < expneeded){
            //踏练值不足
			string msg = LanguageBase.GetString(504);
            systemMsg.Msg(msg);
            return;
        }
		GameData.Player.Exp -= expneeded;
        GameData.Player.GameTypeLevel[index] += 1;
        money.text = GameData.Player.Exp.ToString();
        //播放背诵
        GameLogic.OpenDoingMsg(LanguageBase.GetString(505));
        Invoke("Msg_FinishLearn2",3f);
    }

    private void Msg_FinishLearn1(){
        GameLogic.CloseDoingMsg();
		string msg = LanguageBase.GetString(506);
        systemMsg.Msg(msg);
        Remove();
        // Reopening with 1 rebuilds the GameBack cards so the new level, price and effect text
        // appear.
        OpenWindow(1);
    }
    private void Msg_FinishLearn2(){
        GameLogic.CloseDoingMsg();
		string msg = LanguageBase.GetString(506);
        systemMsg.Msg(msg);
        Remove();
        // Any value other than 1 selects the GameType list, so 2 rebuilds that one.
        OpenWindow(2);
    }
}
