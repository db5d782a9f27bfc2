/*
 * Pauses the game by setting Time.timeScale to 0 while this panel is enabled. Resume and Quit set
 * it back to 1, since the value is global and outlasts scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Purse : MonoBehaviour {
    public GameObject SettingUI;
    private void OnEnable()
    {
        Time.timeScale = 0.0f;
    }
    public void Resume()
    {
        Time.timeScale = 1.0f;
        gameObject.SetActive(false);
    }
    public void Setting()
    {
        SettingUI.SetActive(true);
        
    }
    public void Quit()
    {
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("Start");
    }
    public void Exit()
    {
        Application.Quit();
    }
}
