/*
 * Persists and restores the values that outlive a run: acorns, the best score, and each
 * character's bought flag under the key CharList plus its index. Start loads them into PlayerData
 * and PlayerCharList, overwriting the defaults that PlayerCharList.Awake set earlier. GameSave
 * writes them back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameSaveMgr : MonoBehaviour
{
    private static GameSaveMgr _instance;
    public static GameSaveMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(GameSaveMgr)) as GameSaveMgr;

                if (_instance == null)
                    Debug.LogError("GameSaveMgr SingleTon Error");
            }

            return _instance;
        }
    }

    public void GameSave()
    {

        // The new best is stored and kept in PlayerData.MaxScore, so the game-over screen shows it.
        if(PlayerData.Score > PlayerData.MaxScore)
        {
            EncryptedPlayerPrefs.SetInt("MaxScore", PlayerData.Score);
            PlayerData.MaxScore = PlayerData.Score;
        }
        EncryptedPlayerPrefs.SetInt("Acorn", PlayerData.Acorn);

        // Writes every entry, so flags set by CharacterSelection.BuyButton are saved again here
        // under the same keys.
        for(int i =0; i< PlayerCharList.Ins.chaList.Count; i++)
        {
            EncryptedPlayerPrefs.SetInt("CharList"+i, PlayerCharList.Ins.chaList[i].BuyCheck);
        }

    }
    public void DataDelete()
    {
        // Clears all PlayerPrefs keys; values already loaded into PlayerData stay in memory until
        // the next load.
        PlayerPrefs.DeleteAll();
    }
    void Start()
    {
        PlayerData.Acorn = EncryptedPlayerPrefs.GetInt("Acorn");
        PlayerData.MaxScore = EncryptedPlayerPrefs.GetInt("MaxScore");
        for (int i = 0; i < PlayerCharList.Ins.chaList.Count; i++)
        {
            
            PlayerCharList.Ins.chaList[i].BuyCheck = EncryptedPlayerPrefs.GetInt("CharList" + i);
        }
    }
}
