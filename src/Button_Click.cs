/*
 * Button handlers that start an asynchronous scene load, either the scene named game or the one
 * named in SceneName, set per instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

///<summary>
///按钮事件管理器
///</summary>
///<remarks>
///处理游戏中所有按钮事件
///</remarks>
public class Button_Click : MonoBehaviour
{
	public string SceneName = "";
	public void ButtonClick_EnterGame()
    {		
		SceneManager.LoadSceneAsync("game");
    }

	public void ButtonClick_Restart()
	{		
		SceneManager.LoadSceneAsync(SceneName);
	}

	void Update()
    {
        
    }

}
