/*
 * Persists across scene loads, starts the game scene on request and quits when F1 is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    private void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
    public void Update()
    {
        ExitGame();
    }
    public void StartGame()
    {
        SceneManager.LoadScene("GGJ_Project_Scene");
    }

    private void ExitGame()
    {
        if (InputManager.F1())
        {
            Application.Quit();
        }
    }
}
