/*
 * Spawns a new text tip under UI for each message. Tips are never reused or removed here.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SystemMsg : MonoBehaviour
{
    public Transform UI;

    public Transform SysMsg;

    public void Msg(string msg)
    {
        Transform msgTip = Instantiate(SysMsg, new Vector3(0, 0, 0), SysMsg.rotation);
        // The zero spawn position becomes a zero local offset, which centres the tip on UI's
        // pivot.
        msgTip.SetParent(UI, false);
        msgTip.Find("msg").gameObject.GetComponent<Text>().text = msg;
        msgTip.gameObject.SetActive(true);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
