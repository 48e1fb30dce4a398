/*
 * Refreshes the acorn, best-score and price labels every frame. The price reads Sold Out once the
 * character at CharacterSelection.index is bought.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;

public class MainMenuText : MonoBehaviour
{
    public Text AcornLabel;
    public Text MaxScoreLabel;
    public Text PlayerPrice;
    void Update()
    {
        AcornLabel.text = PlayerData.Acorn.ToString();
        MaxScoreLabel.text = PlayerData.MaxScore.ToString();
        if (PlayerCharList.Ins.chaList[CharacterSelection.index].BuyCheck == 1)
        { 
        PlayerPrice.text = "Sold Out";
        }
        else
            PlayerPrice.text = PlayerCharList.Ins.chaList[CharacterSelection.index].Price.ToString();

    }


}
