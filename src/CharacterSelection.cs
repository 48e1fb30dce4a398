/*
 * Runs the character shop carousel, keeping exactly one model from PlayerCList active and stepping
 * through it with ToggleLeft and ToggleRight. The static index is the carousel position, and
 * MainMenuText reads it to label the price. BuyButton spends acorns on the character at index and
 * saves its bought flag. SelectButton copies index into the static Select, which GameMgr.Start
 * reads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class CharacterSelection : MonoBehaviour
{
    /// <summary>
    /// Static so MainMenuText can read the carousel position; Awake resets it to 0 on each load.
    /// </summary>
    public static int index;
    public static int Select;
    GameObject PlayerSec;
    public List<GameObject> PlayerCList = new List<GameObject>();
    public GameObject ShopUi;
    private void Awake()
    {
        index = 0;
    }
    public void PlayerSet()
    {
        index = 0;

        PlayerSec.SetActive(false);
        
        PlayerSec = PlayerCList[0];

        PlayerSec.SetActive(true);
    }
    void Start()
    {
        PlayerSec = PlayerCList[0];

        PlayerSec.SetActive(true);

        
    }
    public void ToggleLeft()
    {

        if (index <= 0)
            return;

        PlayerSec.SetActive(false);

        index--;




        PlayerSec = PlayerCList[index];

        PlayerSec.SetActive(true);
        
    }
    public void ToggleRight()
    {

        // 15 is the last index allowed, so PlayerCList and chaList need at least 16 entries.
        if (index >= 15)
            return;

        PlayerSec.SetActive(false);

        index++;




        PlayerSec = PlayerCList[index];

        PlayerSec.SetActive(true);
        
    }
    public void BuyButton()
    {
        if (PlayerCharList.Ins.chaList[index].BuyCheck == 1)
            return;

        // An equal balance is enough, so 500 acorns buy a 500-acorn character and leave 0.
        if (PlayerCharList.Ins.chaList[index].Price <= PlayerData.Acorn)
        {
            PlayerData.Acorn -= PlayerCharList.Ins.chaList[index].Price;
            PlayerCharList.Ins.chaList[index].BuyCheck = 1;
            // Saved under the same CharList key scheme that GameSaveMgr reads back in Start.
            EncryptedPlayerPrefs.SetInt("CharList" + index, PlayerCharList.Ins.chaList[index].BuyCheck);
            EncryptedPlayerPrefs.SetInt("Acorn", PlayerData.Acorn);
        }
        else
        {
            return;
        }
    }
    public void SelectButton()
    {
        if (PlayerCharList.Ins.chaList[index].BuyCheck == 0)
            return;
        PlayerSec.SetActive(false);

        PlayerSec = PlayerCList[0];

        PlayerSec.SetActive(true);
        Select = index;
        ShopUi.SetActive(false);
        index = 0;
    }
}
