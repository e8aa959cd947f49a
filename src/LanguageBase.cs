/*
 * Looks up localized text by id: the first call loads every line of the Language resource into a
 * table keyed by its leading number, and the language comes from PlayerPrefs or, when unset, from
 * the device. A text's column equals its GameDefine.Language value, since column 0 holds the id.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 多语言文本：Resources/Language.txt 每行 id 与四种语言的文本，以Tab分隔，顺序同 GameDefine.Language
/// </summary>
public class LanguageBase
{
    static Dictionary<int, string[]> texts;
    static int curLanguage = -1;//-1 = 尚未确定

    public static string GetString(int id)
    {
        if (texts == null)
        {
            texts = new Dictionary<int, string[]>();
            TextAsset asset = Resources.Load("Language") as TextAsset;
            if (asset != null)
            {
                foreach (string line in asset.text.Split('\n'))
                {
                    string[] cols = line.TrimEnd('\r').Split('\t');
                    int key;
                    // Lines whose first column is not a number, such as a blank last line, are
                    // skipped; a repeated id keeps the later line.
                    if (int.TryParse(cols[0], out key))
                        texts[key] = cols;
                }
            }
        }
        if (curLanguage == -1)
        {
            curLanguage = PlayerPrefs.GetInt("Language");
            // 0 is what GetInt gives when no language was ever saved, so the device language is
            // used then.
            if (curLanguage == 0)
                curLanguage = GetDeviceLanguage();
        }
        string[] t;
        // Unknown ids give an empty string, as do rows with fewer columns than the chosen language
        // needs.
        if (!texts.TryGetValue(id, out t))
            return "";
        //超出范围的语言按英文
        int col = curLanguage >= 1 && curLanguage <= 4 ? curLanguage : (int)GameDefine.Language.en;
        return col < t.Length ? t[col] : "";
    }

    public static void SetLanguage(int lang)
    {
        curLanguage = lang;
        PlayerPrefs.SetInt("Language", lang);
    }

    public static int GetDeviceLanguage()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.ChineseTraditional:
                return (int)GameDefine.Language.zh_hant;
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
                return (int)GameDefine.Language.zh_hans;
            case SystemLanguage.Japanese:
                return (int)GameDefine.Language.ja;
            default:
                return (int)GameDefine.Language.en;
        }
    }
}
