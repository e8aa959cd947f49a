using UnityEngine;

public class Win : MonoBehaviour
{
    public Transform UI_Win;
    /// <summary>
    /// World time stays paused while the win panel is open. CloseWindow resumes it, so the two
    /// calls must stay paired.
    /// </summary>
    public void OpenWindow()
    {
        GameLogic.WorldTimePause();
        UI_Win.gameObject.SetActive(true);
    }
    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        UI_Win.gameObject.SetActive(false);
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
