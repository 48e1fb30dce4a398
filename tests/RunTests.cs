/*
 * Exercises whole runs through the Play test helpers: each test calls Play.Game first, changes
 * PlayerData, PlayerMgr or PrefebMgr state directly, advances frames or engine time, and then
 * checks the HUD, the game-over screen, Time.timeScale and saved values. Objects are fetched again
 * with Play.Find after every scene load, because references taken from the earlier scene are not
 * used across a load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RunTests
{
    [Fact]
    public void ScoreBandsGiveTheStageWhoseChangeZeroesTheSpawnCounters()
    {
        Play.Game();
        // Each row pairs a score with its expected stage. Odd rows cross into a new stage (999
        // stays at 0, and 1000 moves to 1), so only those frames should zero both counters. Even
        // rows stay inside a stage and leave the 7s in place.
        int[,] bands = { { 999, 0 }, { 1000, 1 }, { 3000, 1 }, { 3001, 2 }, { 5000, 2 }, { 5001, 3 }, { 10000, 3 }, { 10001, 4 }, { 30000, 4 }, { 30001, 5 } };
        for (int i = 0; i < bands.GetLength(0); i++)
        {
            // Both counters are reset to 7 before each frame so that a zero can only come from
            // that frame's stage change.
            PlayerMgr.PlayerMoveNumEBlock = PlayerMgr.PlayerMoveNumEnemy = 7;
            PlayerData.Score = bands[i, 0];
            Play.Frames(1);
            Assert.Equal(bands[i, 1], PlayerData.GameStage);
            Assert.Equal(i % 2 == 1 ? 0 : 7, PlayerMgr.PlayerMoveNumEnemy);
            Assert.Equal(i % 2 == 1 ? 0 : 7, PlayerMgr.PlayerMoveNumEBlock);
        }
        PlayerData.Acorn = 40;
        PlayerData.MaxScore = 50000;
        Play.Frames();
        TextUpdate hud = Play.Find<TextUpdate>();
        // The score 30001 comes from the last band row. The other values are the ones the HUD is
        // expected to show with no enemies counted and no ads used.
        Assert.Equal(new[] { "30001", "40", "50000", "Score : 30001", "0/12", "5", "2" },
            new[] { hud.ScoreLabel.text, hud.AcornLabel.text, hud.MaxScoreLabel.text, hud.ResultScoreLabel.text, hud.NextEnemyCount.text, hud.GameStage.text, hud.AdsCount.text });
    }

    [Fact]
    public void AFinishedGameAdClearsTheBoardAndUsesOneOfTwoAds()
    {
        Play.Game();
        UnityAds ads = Play.Find<UnityAds>();
        // One block is placed on top of column 0 so the first ad has something to clear.
        PrefebMgr.Ins.AddBblock(0, Play.Top(0));
        PlayerMgr.PlayerMoveNumEnemy = PlayerMgr.PlayerMoveNumEBlock = 5;
        ads.ShowRewardedAd();
        Assert.Empty(PrefebMgr.Ins.UsingBlackCubeLi);
        Assert.Equal(new[] { 1, 0, 0 }, new[] { PlayerData.AdsCount, PlayerMgr.PlayerMoveNumEnemy, PlayerMgr.PlayerMoveNumEBlock });
        // The second ad is used up here. The block added next must then survive the third call,
        // which shows that ad has no effect.
        ads.ShowRewardedAd();
        PrefebMgr.Ins.AddBblock(0, Play.Top(0));
        ads.ShowRewardedAd();
        Assert.Single(PrefebMgr.Ins.UsingBlackCubeLi);
        Assert.Equal(0, PlayerData.AdsCount);
    }

    [Fact]
    public void EscapePausesAndResumesAndTheMenuButtonRunsTimeAgain()
    {
        Play.Game();
        PauseMenu pause = Play.Find<PauseMenu>();
        Play.Key(KeyCode.Escape);
        Assert.True(pause.pauseMenuUI.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // While paused, the arrow key must not move the animal from its position (2, 1, 2).
        Play.Key(KeyCode.UpArrow);
        Assert.Equal(new Vector3(2, 1, 2), Play.Player);
        Play.Key(KeyCode.Escape);
        Assert.False(pause.pauseMenuUI.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Play.Key(KeyCode.Escape);
        pause.LoadMenu();
        Play.Frames();
        Assert.Equal("MainScene_1", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
        Play.Find<MainMenu>().PlayGame();
        Play.Frames();
        Play.Key(KeyCode.Escape);
        Assert.True(Play.Find<PauseMenu>().pauseMenuUI.activeSelf);
    }

    [Fact]
    public void AnEnemyBesideTheAnimalEndsTheRunAndSavesANewBest()
    {
        Play.Game();
        PlayerData.Score = 700;
        // The enemy is placed half a unit below the top of column 17, next to the animal.
        PrefebMgr.Ins.AddEnemy(0, Play.Top(17) - new Vector3(0, 0.5f, 0));
        Play.Frames();
        Assert.True(PlayerMove.Instance._anim.GetBool("die"));
        Assert.True(PrefebMgr.Ins.UsingEnemyLi[0].GetComponent<Animator>().GetBool("jump2"));
        Assert.Equal(700, EncryptedPlayerPrefs.GetInt("MaxScore"));
        GameMgr game = Play.Find<GameMgr>();
        // The game-over panel must still be hidden after 1.4 seconds and visible by 1.6 seconds.
        Engine.Run(1.4f);
        Assert.False(game.Gameover.activeSelf);
        Engine.Run(0.2f);
        Assert.True(game.Gameover.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TheGameOverScreenShowsTheBestJustBeaten()
    {
        Play.Game();
        PlayerData.MaxScore = 200;
        PlayerData.Score = 900;
        // SuicideB ends the run without an enemy, and a score of 900 beats the best of 200.
        Play.Find<GameMgr>().SuicideB();
        Engine.Run(2f);
        Assert.True(Play.Find<GameMgr>().Gameover.activeSelf);
        Assert.Equal("900", Play.Find<TextUpdate>().MaxScoreLabel.text);
    }

    [Fact]
    public void RegameStartsANewRunAndHomeLoadsTheMenu()
    {
        Play.Game();
        PlayerData.Score = 300;
        Play.Find<GameMgr>().SuicideB();
        Engine.Run(2f);
        Play.Find<GameMgr>().Regame();
        Play.Frames();
        // Regame resets the score to 0 but keeps the best of 300 that was saved when the run
        // ended.
        Assert.Equal(new[] { 0, 300 }, new[] { PlayerData.Score, EncryptedPlayerPrefs.GetInt("MaxScore") });
        Assert.Equal(1, Time.timeScale);
        Assert.False(Play.Find<GameMgr>().Gameover.activeSelf);
        Play.Find<GameMgr>().MainMenu();
        Play.Frames();
        Assert.Equal("MainScene_1", SceneManager.GetActiveScene().name);
    }
}
