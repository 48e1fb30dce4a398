/*
 * In Awake, sets the EncryptedPlayerPrefs key table and a 60 fps target. In Start, loads acorns,
 * best score, the NewBie value and each character's purchase state into PlayerData and
 * PlayerCharList. DataDelete erases the same keys and reads them again, so the in-memory values
 * match what storage now returns.
 */
using UnityEngine;

public class StartSaveMgr : MonoBehaviour
{
    void Awake()
    {
        // This is done in Awake so the key table is in place before any Start in the scene reads
        // encrypted prefs.
        EncryptedPlayerPrefs.keys = new string[5];
        EncryptedPlayerPrefs.keys[0] = "KEY_PLACEHOLDER_0";
        EncryptedPlayerPrefs.keys[1] = "KEY_PLACEHOLDER_1";
        EncryptedPlayerPrefs.keys[2] = "KEY_PLACEHOLDER_2";
        EncryptedPlayerPrefs.keys[3] = "KEY_PLACEHOLDER_3";
        EncryptedPlayerPrefs.keys[4] = "KEY_PLACEHOLDER_4";

        Application.targetFrameRate = 60;
    }

    private void Start()
    {
        PlayerData.Acorn = EncryptedPlayerPrefs.GetInt("Acorn");
        PlayerData.MaxScore = EncryptedPlayerPrefs.GetInt("MaxScore");
        PlayerData.newbie = EncryptedPlayerPrefs.GetInt("NewBie");

        for (int i = 0; i < PlayerCharList.Ins.chaList.Count; i++)
        {
            // Keys are "CharList" plus the list index, for example "CharList0", so reordering
            // chaList changes which saved state each character receives.
            PlayerCharList.Ins.chaList[i].BuyCheck = EncryptedPlayerPrefs.GetInt("CharList" + i);
        }
    }

    public void DataDelete()
    {
        EncryptedPlayerPrefs.DeleteKey("Acorn");
        EncryptedPlayerPrefs.DeleteKey("MaxScore");
        EncryptedPlayerPrefs.DeleteKey("NewBie");

        for (int i = 0; i < PlayerCharList.Ins.chaList.Count; i++)
        {
            EncryptedPlayerPrefs.DeleteKey("CharList" + i);
        }

        PlayerData.Acorn = EncryptedPlayerPrefs.GetInt("Acorn");
        PlayerData.MaxScore = EncryptedPlayerPrefs.GetInt("MaxScore");
        PlayerData.newbie = EncryptedPlayerPrefs.GetInt("NewBie");

        for (int i = 0; i < PlayerCharList.Ins.chaList.Count; i++)
        {
            PlayerCharList.Ins.chaList[i].BuyCheck = EncryptedPlayerPrefs.GetInt("CharList" + i);
        }
    }
}
