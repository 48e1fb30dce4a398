/*
 * Runs a play session. Start activates the character chosen in the shop and shows the guide to new
 * players. Update derives the stage from the score each frame, advances the stage flags and
 * handles game over. Game over saves progress, then after 1.5 seconds shows the game-over panel
 * and freezes time. Regame and MainMenu restore timeScale, since it persists across scene loads.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
public class GameMgr : MonoBehaviour
{
    public static int SelectChar;
    public GameObject SuicideButton;
    public GameObject PauseButton;
    public GameObject AdsButton;
    public GameObject GuideMenu;
    public GameObject Gameover;
    void Start()
    {
        Screen.SetResolution(720, 1280, true);
        PlayerData.GameStage0 = true;


            SelectChar = CharacterSelection.Select;

        // Select is a static int that stays 0 until a character is chosen, so the first entry's
        // object shows by default.
        PlayerCharList.Ins.chaList[SelectChar].PlayerObject.SetActive(true);
        
        // With newbie at 0 the guide menu opens and the suicide, pause and ads buttons stay
        // hidden.
        if (PlayerData.newbie == 0)
        {
            GuideMenu.SetActive(true);
            SuicideButton.SetActive(false);
            PauseButton.SetActive(false);
            AdsButton.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        GameStage();
        GameStageCheck();
        // Runs on each frame where GameOver reads true. The 1.5 second delays use scaled time,
        // which is still 1 here, so the die animation set below plays before time stops.
        if (PlayerMove.Instance.GameOver)
        {
            SuicideButton.SetActive(false);
            PauseButton.SetActive(false);
            AdsButton.SetActive(false);
            PlayerMove.Instance._anim.SetBool("die", true);
            GameSaveMgr.Instance.GameSave();
            PlayerMove.Instance.GameOvers();
            Invoke("GameOverActive", 1.5f);
            Invoke("TimeStop", 1.5f);
        }

    }
    void GameOverActive()
    {
        Gameover.SetActive(true);
    }
    public void Regame()
    {
        // Saves again before reloading GameStart. timeScale is reset because a freeze from
        // TimeStop would otherwise carry into the new scene.
        GameSaveMgr.Instance.GameSave();
        PlayerMove.Instance.GameReset();
        SceneManager.LoadScene("GameStart");
        Time.timeScale = 1.0f;
    }
    public void MainMenu()
    {
        PlayerMove.Instance.GameReset();
        SceneManager.LoadScene("MainScene_1");
        Time.timeScale = 1.0f;
    }
    public void SuicideB()
    {
        PlayerMove.Instance.IsMove = false;
        PlayerMove.Instance.GameOver = true;
    }
    void TimeStop()
    {
        Time.timeScale = 0.0f;
    }
    void GameStage()
    {
        // Bands: 999 gives stage 0, 1000 and 3000 give 1, 3001 gives 2, 10000 gives 3, 30000 gives
        // 4 and 30001 gives 5.
        if (PlayerData.Score < 1000)
            PlayerData.GameStage = 0;
        else if (PlayerData.Score >= 1000 && PlayerData.Score <= 3000)
        {
            PlayerData.GameStage = 1;
        }
        else if (PlayerData.Score > 3000 && PlayerData.Score <= 5000)
        {
            PlayerData.GameStage = 2;
        }
        else if (PlayerData.Score > 5000 && PlayerData.Score <= 10000)
        {
            PlayerData.GameStage = 3;
        }
        else if (PlayerData.Score > 10000 && PlayerData.Score <= 30000)
        {
            PlayerData.GameStage = 4;
        }
        else if (PlayerData.Score > 30000)
        {
            PlayerData.GameStage = 5;
        }
    }
    void GameStageCheck()
    {
        // Each stage flag can only hand over to the next one, and every step zeroes PlayerMgr's
        // EBlock and Enemy move counters. A step fires only when GameStage equals exactly the next
        // number.
        if (PlayerData.GameStage0 && PlayerData.GameStage == 1)
        {
            PlayerData.GameStage0 = false;
            PlayerData.GameStage1 = true;

            PlayerMgr.PlayerMoveNumEBlock = 0;
            PlayerMgr.PlayerMoveNumEnemy = 0;
        }
        if (PlayerData.GameStage1 && PlayerData.GameStage == 2)
        {
            PlayerData.GameStage1 = false;
            PlayerData.GameStage2 = true;

            PlayerMgr.PlayerMoveNumEBlock = 0;
            PlayerMgr.PlayerMoveNumEnemy = 0;
        }
        if (PlayerData.GameStage2 && PlayerData.GameStage == 3)
        {
            PlayerData.GameStage2 = false;
            PlayerData.GameStage3 = true;

            PlayerMgr.PlayerMoveNumEBlock = 0;
            PlayerMgr.PlayerMoveNumEnemy = 0;
        }
        if (PlayerData.GameStage3 && PlayerData.GameStage == 4)
        {
            PlayerData.GameStage3 = false;
            PlayerData.GameStage4 = true;

            PlayerMgr.PlayerMoveNumEBlock = 0;
            PlayerMgr.PlayerMoveNumEnemy = 0;
        }
        if (PlayerData.GameStage4 && PlayerData.GameStage == 5)
        {
            PlayerData.GameStage4 = false;
            PlayerData.GameStage5 = true;

            PlayerMgr.PlayerMoveNumEBlock = 0;
            PlayerMgr.PlayerMoveNumEnemy = 0;
        }
    }
}
