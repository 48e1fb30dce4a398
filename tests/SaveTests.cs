/*
 * Checks the save layer. A value written through EncryptedPlayerPrefs reads back unchanged, while
 * a key that is missing or was overwritten through plain PlayerPrefs reads as 0. This holds for
 * the menu labels, the character shop and the DataDelete methods of both save managers.
 */
using UnityEngine;
using Xunit;

public class SaveTests
{
    [Fact]
    public void SavedValueReadsBackWhileEditedOrMissingOnesReadZero()
    {
        Play.Fresh();
        // A StartSaveMgr is created in the fresh scene before any saved value is written or read.
        new GameObject("save", typeof(StartSaveMgr));
        EncryptedPlayerPrefs.SetInt("Acorn", 1234);
        Assert.Equal(1234, EncryptedPlayerPrefs.GetInt("Acorn"));
        // Writing the same key through plain PlayerPrefs makes the encrypted read return 0 instead
        // of 99999.
        PlayerPrefs.SetInt("Acorn", 99999);
        Assert.Equal(0, EncryptedPlayerPrefs.GetInt("Acorn"));
        Assert.Equal(0, EncryptedPlayerPrefs.GetInt("MaxScore"));
    }

    [Fact]
    public void SavedProgressShowsInTheMenuAndAnEditedSaveReadsZero()
    {
        Play.Menu();
        EncryptedPlayerPrefs.SetInt("Acorn", 1234);
        EncryptedPlayerPrefs.SetInt("MaxScore", 5600);
        EncryptedPlayerPrefs.SetInt("CharList0", 1);
        // Character 1 is marked bought only through plain PlayerPrefs, so the shop should still
        // show its price, 500.
        PlayerPrefs.SetInt("CharList1", 1);
        Play.Load("MainScene_1");
        MainMenuText labels = Play.Find<MainMenuText>();
        Assert.Equal("1234", labels.AcornLabel.text);
        Assert.Equal("5600", labels.MaxScoreLabel.text);
        Assert.Equal("Sold Out", labels.PlayerPrice.text);
        Play.Find<CharacterSelection>().ToggleRight();
        Play.Frames();
        Assert.Equal("500", labels.PlayerPrice.text);
    }

    [Fact]
    public void DeletingSavedDataReadsBackZero()
    {
        Play.Menu();
        EncryptedPlayerPrefs.SetInt("Acorn", 50);
        EncryptedPlayerPrefs.SetInt("MaxScore", 900);
        EncryptedPlayerPrefs.SetInt("NewBie", 1);
        EncryptedPlayerPrefs.SetInt("CharList3", 1);
        Play.Load("MainScene_1");
        Play.Find<StartSaveMgr>().DataDelete();
        // Deleting clears the saved currency, best score, newbie flag and the purchase of
        // character 3.
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { PlayerData.Acorn, PlayerData.MaxScore, PlayerData.newbie, PlayerCharList.Ins.chaList[3].BuyCheck });

        EncryptedPlayerPrefs.SetInt("Acorn", 50);
        Play.Find<MainMenu>().PlayGame();
        Play.Frames();
        // The game scene's GameSaveMgr also clears the Acorn value that was saved again just
        // before.
        Play.Find<GameSaveMgr>().DataDelete();
        Assert.Equal(0, EncryptedPlayerPrefs.GetInt("Acorn"));
    }
}
