/*
 * Fills a slider from PlayerData.FeverGauge and starts a five-second fever through TileManager
 * once the gauge reaches 100. While TileManager.Instance.fever is true, Update does nothing. This
 * stops the fever from retriggering until ResetFever clears the flag and empties the gauge.
 */
using UnityEngine;
using UnityEngine.UI;

public class FeverTime : MonoBehaviour
{
    private static FeverTime _instance;
    public static FeverTime Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(FeverTime)) as FeverTime;

                if (_instance == null)
                    Debug.LogError("FeverTime SingleTon Error");
            }

            return _instance;
        }
    }
    public Slider FeverBar;
    public GameObject FeverText;
    // Start is called before the first frame update
    void Start()
    {
        // Takes the Slider on this same object, replacing any slider assigned in the inspector.
        FeverBar = gameObject.GetComponent<Slider>();
        FeverBar.maxValue = 100;
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerData.Score > 0 && !TileManager.Instance.fever)
        {

            if (PlayerData.FeverGauge >= 100)
            {
                PlayerData.FeverGauge = 100;
                TileManager.Instance.FeverSkill();
                TileManager.Instance.fever = true;
                FeverText.SetActive(true);
                // Invoke runs on scaled time, so a pause that sets timeScale to 0 also delays the
                // reset.
                Invoke("ResetFever", 5.0f);
            }

            FeverBar.value = PlayerData.FeverGauge;
        }

    }

    void ResetFever()
    {
        PlayerData.FeverGauge = 0;
        TileManager.Instance.fever = false;
        FeverText.SetActive(false);
        FeverBar.value = PlayerData.FeverGauge;
    }
}
