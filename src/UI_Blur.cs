using UnityEngine;

public class UI_Blur : MonoBehaviour
{
    /// <summary>
    /// OpenUICount counts active panels carrying this component. The blur stays on while any of
    /// them is active.
    /// </summary>
    void OnEnable()
    {
        GameLogic.OpenUICount++;
        Camera.main.gameObject.GetComponent<BlurScript>().enabled = true;
    }
    void OnDisable()
    {
        GameLogic.OpenUICount--;
        if(GameLogic.OpenUICount<=0)
        {
            // Keeps the count from going negative.
            GameLogic.OpenUICount = 0;
            // The 0.1 s delay lets a panel enabled right after this one raise the count again, so
            // the blur does not flicker off between panels.
            Invoke("DisableBlur",0.1f);
        }
    }
    void DisableBlur()
    {
        if(GameLogic.OpenUICount<=0)
        Camera.main.gameObject.GetComponent<BlurScript>().enabled = false;
    }
    // Start is called before the first frame update
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
