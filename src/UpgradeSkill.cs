/*
 * Drives a skill window with four tabs, each a panel of skill icons, and lets the player spend Exp
 * to learn the selected skill. Start caches the panels and tab buttons, so it must run before
 * OpenWindow. OpenWindow then picks the panel's skill child as the selection, and RefreshWindow
 * redraws the tabs, icons and learn panel. Upgrade marks the skill learned in
 * GameData.Player.Skill and, after three seconds, refreshes the same tab.
 */
using UnityEngine;

using UnityEngine.UI;
public class UpgradeSkill : MonoBehaviour
{
    public Transform UI_upgradeSkill;
    private Transform UI_window, UI_design, UI_program, UI_art ,UI_other;
    private Transform[] AllUI;
	private Transform btn_design, btn_program, btn_art ,btn_other;
    private Transform[] AllBtn;
    public SystemMsg systemMsg;
    public Text money;

    private GameObject curSkill;
    private int uiIndex;
    private int skillIndex;
    void Start()
    {
        UI_window = UI_upgradeSkill.Find("window");
        UI_design = UI_window.Find("design");
        UI_program = UI_window.Find("program");
        UI_art = UI_window.Find("art");
        UI_other = UI_window.Find("other");
        // The array order fixes the tab index: 0 design, 1 program, 2 art, 3 other, matching
        // AllBtn.
        AllUI = new Transform[]{UI_design,UI_program,UI_art,UI_other};
        btn_design = UI_window.Find("btn_design");
        btn_program = UI_window.Find("btn_program");
        btn_art = UI_window.Find("btn_art");
        btn_other = UI_window.Find("btn_other");
        AllBtn = new Transform[]{btn_design,btn_program,btn_art,btn_other};
    }

    public void OpenWindow(int windowtype)
    {
        curSkill = AllUI[windowtype].Find("skill").gameObject;
        RefreshWindow(windowtype,curSkill);
    }
    public void RefreshWindow(int windowtype,GameObject skill)
    {
        uiIndex = windowtype;
        UI_upgradeSkill.gameObject.SetActive(true);
        Hide(windowtype);
        AllUI[windowtype].gameObject.SetActive(true);
        foreach(Transform tab in AllBtn){
            if(tab == AllBtn[windowtype]){
                tab.Find("img_sel_type").gameObject.SetActive(true);
            }else{
                tab.Find("img_sel_type").gameObject.SetActive(false);
            }
        }
        // Selects curSkill, which OpenWindow or the last SelectSkill set.
        SelectSkill(curSkill);
        foreach(Transform item in AllUI[windowtype]){
            // Every child except the selection marker must carry OptionData, whose ID indexes
            // GameData.Player.Skill and the PlayerSkill tables.
            if(item.name != "img_sel_skill"){
                int itemindex = item.gameObject.GetComponent<OptionData>().ID;
                Sprite spriteIcon ;
                Texture2D texIcon ;
                // A learned skill (value 1) uses IconPath1, and any other value uses IconPath.
                if(GameData.Player.Skill[itemindex] == 1){
                    texIcon = Resources.Load(GameConfig.PlayerSkill.IconPath1[itemindex]) as Texture2D;
                }else{
                    texIcon = Resources.Load(GameConfig.PlayerSkill.IconPath[itemindex]) as Texture2D;
                }
                spriteIcon = Sprite.Create(texIcon, new Rect(new Vector2(0, 0), new Vector2(texIcon.width, texIcon.height)), new Vector2(0.5f, 0.5f));
                item.gameObject.GetComponent<Image>().sprite = spriteIcon;
                item.Find("skillname").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.PlayerSkill.Name[itemindex]);
            }    
        }
    }

    private void Hide(int windowtype){
        for(int i=0;i<AllUI.Length;i++){
            if(windowtype != i){
                AllUI[i].gameObject.SetActive(false);
            }
        }
    }

    //设置选中效果
    public void SelectSkill(GameObject btn)
    {
        curSkill = btn;
        skillIndex = btn.gameObject.GetComponent<OptionData>().ID;
        // Moves the current tab's marker onto the chosen icon; uiIndex must already name that tab,
        // which RefreshWindow sets before calling here.
        AllUI[uiIndex].Find("img_sel_skill").position = btn.transform.position;
        Transform UI_learnbtn = UI_window.Find("learn");
        // A learned skill hides the learn panel, so through that button Upgrade is reached only
        // for unlearned skills.
        if(GameData.Player.Skill[skillIndex] == 1){
            UI_learnbtn.gameObject.SetActive(false);
        }else{
            UI_learnbtn.gameObject.SetActive(true);
            UI_learnbtn.Find("cost").Find("Text").gameObject.GetComponent<Text>().text = GameConfig.PlayerSkill.Cost[skillIndex].ToString();
        }
        UI_window.Find("desc").gameObject.GetComponent<Text>().text = LanguageBase.GetString(GameConfig.PlayerSkill.Desc[skillIndex]);
    }
    
    public void CloseWindow()
    {
        UI_upgradeSkill.gameObject.SetActive(false);
    }

    public void Upgrade()
    {
        // Acts on skillIndex from the last SelectSkill; when Exp is short, string 504 is shown and
        // nothing changes.
        int expneeded = GameConfig.PlayerSkill.Cost[skillIndex];
        if(GameData.Player.Exp < expneeded){
            //踏练值不足
			string msg = LanguageBase.GetString(504);
            systemMsg.Msg(msg);
            return;
        }
		GameData.Player.Exp -= expneeded;
        GameData.Player.Skill[skillIndex] = 1;
        money.text = GameData.Player.Exp.ToString();
        //播放背诵
        GameLogic.OpenDoingMsg(LanguageBase.GetString(507));
        // Indices 10 to 19 inclusive finish with string 509 and the rest with 508: skill 12 goes
        // to Msg_FinishLearn2, skill 9 or 20 to Msg_FinishLearn1.
        if(skillIndex>=10 && skillIndex<=19){
            Invoke("Msg_FinishLearn2",3f);
        }else{
            Invoke("Msg_FinishLearn1",3f);
        }
    }
    private void Msg_FinishLearn1(){
        GameLogic.CloseDoingMsg();
		string msg = LanguageBase.GetString(508);
        systemMsg.Msg(msg);
        // Redraws the same tab so the learned icon appears and the learn panel hides.
        RefreshWindow(uiIndex,curSkill);
    }
    private void Msg_FinishLearn2(){
        GameLogic.CloseDoingMsg();
		string msg = LanguageBase.GetString(509);
        systemMsg.Msg(msg);
        RefreshWindow(uiIndex,curSkill);
    }
}
