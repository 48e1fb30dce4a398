/*
 * Holds static game state shared across scenes. Awake resets Score, GameStage, FeverGauge and
 * AdsCount for a new run. Acorn and MaxScore keep the values GameSaveMgr loaded.
 */
using UnityEngine;
public class PlayerData : MonoBehaviour
{
    public static int Score = 0;
    public static int Acorn;
    public static int MaxScore;
    public static int GameStage;
    public static int AdsCount;

    public static float FeverGauge;
    public static int newbie;
    /// <summary>
    /// GameMgr.Start raises GameStage0, and GameMgr.GameStageCheck advances from there one flag at
    /// a time.
    /// </summary>
    public static bool GameStage0 = false;
    public static bool GameStage1 = false;
    public static bool GameStage2 = false;
    public static bool GameStage3 = false;
    public static bool GameStage4 = false;
    public static bool GameStage5 = false;

    void Awake()
    {
        AdsCount = 2;
        Score = 0;
        GameStage = 0;
        FeverGauge = 0;
    }
}
