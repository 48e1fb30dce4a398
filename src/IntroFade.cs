/*
 * Loads the main menu scene MainScene_1 whenever OnFadeComplete is invoked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroFade : MonoBehaviour
{
    public void OnFadeComplete()
    {
        SceneManager.LoadScene("MainScene_1");
    }
}
