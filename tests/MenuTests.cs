using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void IntroPlaysTheJumpAndFadesIntoTheMenu()
    {
        Play.Fresh();
        Play.Load("Intro");
        Engine.Run(2.5f);
        Assert.DoesNotContain("Jump", Play.Output);
        Engine.Run(0.2f);
        Assert.Contains("[sound] Jump", Play.Output);
        Play.Find<IntroFade>().OnFadeComplete();
        Play.Frames();
        Assert.Equal("MainScene_1", SceneManager.GetActiveScene().name);
    }

    static string[] Shown(CharacterSelection shop) => shop.PlayerCList.Where(m => m.activeSelf).Select(m => m.name).ToArray();

    [Fact]
    public void ShopShowsOneModelAndItsPriceAndHoldsAtTheEnds()
    {
        Play.Menu();
        CharacterSelection shop = Play.Find<CharacterSelection>();
        shop.PlayerSet();
        // Left at the first model holds, so one Right reaches the second model, Cow at 500.
        shop.ToggleLeft();
        shop.ToggleRight();
        Play.Frames();
        Assert.Equal(new[] { "Cow" }, Shown(shop));
        Assert.Equal("500", Play.Find<MainMenuText>().PlayerPrice.text);
        // Far more Rights than needed, to check that the last model, Dog, holds.
        for (int i = 0; i < 20; i++) shop.ToggleRight();
        Play.Frames();
        Assert.Equal(new[] { "Dog" }, Shown(shop));
        Assert.Equal("20000", Play.Find<MainMenuText>().PlayerPrice.text);
    }

    [Fact]
    public void BuyingTakesThePriceOnceAndTooFewAcornsBuyNothing()
    {
        Play.Menu();
        CharacterSelection shop = Play.Find<CharacterSelection>();
        PlayerData.Acorn = 1200;
        shop.ToggleRight();
        shop.BuyButton();
        // A second press must not charge again: 1200 − 500 = 700.
        shop.BuyButton();
        Assert.Equal(700, PlayerData.Acorn);
        Assert.Equal(1, PlayerCharList.Ins.chaList[1].BuyCheck);
        Assert.Equal(1, EncryptedPlayerPrefs.GetInt("CharList1"));
        // Both the ownership and the acorns are saved under EncryptedPlayerPrefs keys.
        Assert.Equal(700, EncryptedPlayerPrefs.GetInt("Acorn"));
        PlayerData.Acorn = 100;
        shop.ToggleRight();
        shop.BuyButton();
        Assert.Equal(100, PlayerData.Acorn);
        Assert.Equal(0, PlayerCharList.Ins.chaList[2].BuyCheck);
    }

    [Fact]
    public void HoldingExactlyThePriceBuysTheAnimal()
    {
        Play.Menu();
        PlayerData.Acorn = 500;
        Play.Find<CharacterSelection>().ToggleRight();
        // The price check passes on equality: 500 − 500 = 0.
        Play.Find<CharacterSelection>().BuyButton();
        Assert.Equal(0, PlayerData.Acorn);
        Assert.Equal(1, PlayerCharList.Ins.chaList[1].BuyCheck);
    }

    [Fact]
    public void TheChosenOwnedAnimalPlaysAndAnUnownedOneCantBeChosen()
    {
        Play.Menu();
        CharacterSelection shop = Play.Find<CharacterSelection>();
        PlayerCharList.Ins.chaList[2].BuyCheck = 1;
        shop.ToggleRight();
        // Model 1 is not owned, so the choice stays on 0.
        shop.SelectButton();
        Assert.Equal(0, CharacterSelection.Select);
        shop.ToggleRight();
        shop.SelectButton();
        Play.Find<MainMenu>().PlayGame();
        Play.Frames();
        Assert.Equal("GameStart", SceneManager.GetActiveScene().name);
        Assert.Equal("Elephant", Assert.Single(Object.FindObjectsOfType(typeof(PlayerMove))).name);
    }

    [Fact]
    public void EscapeOpensTheQuitPromptAndQuitEndsTheProgram()
    {
        Play.Menu();
        Play.Key(KeyCode.Escape);
        Assert.True(Play.Find<MainMenu>().QuitMenuUI.activeSelf);
        Assert.False(Engine.QuitRequested);
        Play.Find<MainMenu>().QuitGame();
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TheGuideFlagIsSavedAndANewbieGetsTheGuideWithoutButtons()
    {
        Play.Menu();
        Play.Find<GuideMgr>().NewbieGuideToggle();
        Assert.Equal(1, EncryptedPlayerPrefs.GetInt("NewBie"));
        Play.Find<GuideMgr>().NewbieGuideToggle();
        // Back at 0, the flag value that brings the guide on the next run.
        Assert.Equal(0, EncryptedPlayerPrefs.GetInt("NewBie"));
        Play.Find<MainMenu>().PlayGame();
        Play.Frames();
        GameMgr game = Play.Find<GameMgr>();
        Assert.True(game.GuideMenu.activeSelf);
        Assert.False(game.SuicideButton.activeSelf || game.PauseButton.activeSelf || game.AdsButton.activeSelf);
    }

    [Fact]
    public void AFinishedMenuAdGivesAHundredAcornsAndASkippedOneNothing()
    {
        Play.Menu();
        UnityMainAds ads = Play.Find<UnityMainAds>();
        ads.ShowRewardedAd();
        Assert.Equal(100, EncryptedPlayerPrefs.GetInt("Acorn"));
        Assert.True(ads.AdsRewordUi.activeSelf);
        Advertisement.NextResult = ShowResult.Skipped;
        // A skipped ad must leave the 100 from the finished one unchanged.
        ads.ShowRewardedAd();
        Assert.Equal(100, PlayerData.Acorn);
    }

    [Fact]
    public void TheLeaderboardSignsInAndShowsTheBestWhileASignedOutReportFails()
    {
        Play.Menu();
        GPGSManager games = Play.Find<GPGSManager>();
        games.SignOut();
        // This report is made signed out, so the best shown below is 4321 and not 999999.
        games.SendBoardScore(999999);
        PlayerData.MaxScore = 4321;
        games.ShowLeaderboardUI();
        Assert.True(PlayGamesPlatform.Instance.authenticated);
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: best 4321", Play.Output);
    }
}
