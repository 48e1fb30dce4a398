using UnityEngine;

public class MainMenuScreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Forces 720×1280 full screen whenever the menu scene starts.
        Screen.SetResolution(720, 1280, true);
    }
}
