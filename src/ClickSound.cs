/*
 * Start adds a click listener to this object's Button; each click plays the clip once through its
 * AudioSource when GameLogic.IsSoundOn returns true.
 */
using UnityEngine;
using UnityEngine.UI;

///<summary>
///点击按钮音乐控制
///</summary>
public class ClickSound : MonoBehaviour
{
    public AudioClip sound;

    void Start()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(OnClick);
    }

    //按钮是否創建啦並播放音频
    private void OnClick()
    {
        if (GameLogic.IsSoundOn())
            gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
        return;
    }

    //禁用特效
    private void SetAniState()
    {
        return;
    }
}
