/*
 * Toggles the newbie-guide flag and mirrors it into PlayerData.newbie and the saved NewBie key;
 * GameMgr.Start opens the guide when newbie is 0.
 */
using UnityEngine;

public class GuideMgr : MonoBehaviour
{
    public bool NewbieGuide;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void NewbieGuideToggle()
    {
        NewbieGuide = !NewbieGuide;
        if (NewbieGuide)
        {
            PlayerData.newbie = 1;
            EncryptedPlayerPrefs.SetInt("NewBie", 1);
        }
        else
        {
            PlayerData.newbie = 0;
            EncryptedPlayerPrefs.SetInt("NewBie", 0);
        }
    }
}
