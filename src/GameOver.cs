/*
 * Shows a game-over message while world time is paused and resumes time when closed. Calls should
 * come in pairs so that pause and continue stay balanced.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {
    public Transform UI_gameOver;

    public void OpenWindow(string tips)
    {
        GameLogic.WorldTimePause();
        UI_gameOver.Find("txt_tip").gameObject.GetComponent<Text>().text = tips;
        UI_gameOver.gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();
        UI_gameOver.gameObject.SetActive(false);
    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
