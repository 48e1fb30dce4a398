/*
 * Provides the main menu controls through a lazily created singleton. PlayGame loads the scene
 * that follows this one in build order. Escape opens the quit confirmation that QuitGame acts on.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public GameObject QuitMenuUI;
    private static MainMenu _instance;
    public static MainMenu Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType(typeof(MainMenu)) as MainMenu;

                if (!_instance)
                {
                    var container = new GameObject();
                    container.name = "MainMenuContainer";
                    _instance = container.AddComponent(typeof(MainMenu)) as MainMenu;
                }
            }

            return _instance;
        }
    }
    public void PlayGame()
    {
        // Relies on build order: the game scene must directly follow the menu scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Quit();
        }
    }
    public void Quit()
    {
        QuitMenuUI.SetActive(true);
    }

    public void QuitGame()
    {
        Debug.Log("Quit!");
        // Application.Quit has no effect in the editor, where only the log line shows the call.
        Application.Quit();
    }

}
