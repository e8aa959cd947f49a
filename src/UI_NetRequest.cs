/*
 * Shows a waiting tip for a network request and hides it by itself after 6 seconds, unless it is
 * closed sooner.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_NetRequest : MonoBehaviour
{
    private float Timeout = 6f;//需求等待超时

    private float timekeeping = 0f;//等待计时器

    public void ShowRequestTip(string tip)
    {
        transform.Find("tip").GetComponent<Text>().text = tip;
        this.gameObject.SetActive(true);
        // Resetting the timer gives each new request a full 6 seconds, even if a tip was already
        // showing.
        timekeeping = 0f;
    }

    public void CloseRequestTip()
    {
        this.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.activeSelf)
        {
            // Adds frame time each frame. At 60 fps the tip closes after about 360 frames.
            timekeeping += Time.deltaTime;
            if (timekeeping >= Timeout)
            {
                timekeeping = 0f;
                CloseRequestTip();
            }
        }
    }
}
