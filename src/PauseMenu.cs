/*
 * Escape toggles a pause that zeroes timeScale and blocks player movement. GameIsPaused is static,
 * so it survives scene loads until something resets it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public GameObject pauseMenuUI;

    public static bool GameIsPaused = false;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // After game over, Escape is ignored and the frozen game-over screen stays in place.
            if(!PlayerMove.Instance.GameOver)
            { 
                if(GameIsPaused)
                {
                    Resume();
                }
                else
                { 
                    Pause();
                }
            }
        }
    }
    public void Resume()
    {
        // Movement and timeScale are restored together, mirroring how Pause sets both.
        PlayerMove.Instance.IsMove = true;
        pauseMenuUI.SetActive(false);

        Time.timeScale = 1f;
        GameIsPaused = false;
    }

    void Pause()
    {
        PlayerMove.Instance.IsMove = false;
        pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        GameIsPaused = true;
    }
    public void LoadMenu()
    {
        SceneManager.LoadScene("MainScene_1");
        // timeScale and the static pause flag survive the scene load, so they are reset here.
        Time.timeScale = 1f;
        GameIsPaused = false;
    }

    public void QuitGame()
    {
        Debug.Log("Quitting game...");
        Application.Quit();
    }

}
