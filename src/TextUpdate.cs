/*
 * Copies score, acorns, best score, ad count and stage from PlayerData into UI Text labels every
 * frame. Also shows PlayerMgr.PlayerMoveNumEnemy against a limit set per stage.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextUpdate : MonoBehaviour
{
    public Text ScoreLabel;
    public Text AcornLabel;
    public Text MaxScoreLabel;
    public Text ResultScoreLabel;
    public Text NextEnemyCount;
    public Text GameStage;
    public Text AdsCount;

    void Update()
    {
        ScoreLabel.text = PlayerData.Score.ToString();
        AcornLabel.text = PlayerData.Acorn.ToString();
        MaxScoreLabel.text = PlayerData.MaxScore.ToString();
        ResultScoreLabel.text = "Score : " + PlayerData.Score.ToString();
        AdsCount.text = PlayerData.AdsCount.ToString();
        
        // The limit is 30 for stage 0, 22 for stages 1 and 2, 17 for stages 3 and 4, and 12 for
        // stage 5. Any other stage leaves NextEnemyCount showing its previous text. For example,
        // stage 3 with a count of 5 shows "5/17".
        switch(PlayerData.GameStage)
        {
            case 0:
                NextEnemyCount.text = PlayerMgr.PlayerMoveNumEnemy.ToString() + "/30";
                break;
            case 1:
                NextEnemyCount.text = PlayerMgr.PlayerMoveNumEnemy.ToString() + "/22";
                break;
            case 2:
                NextEnemyCount.text = PlayerMgr.PlayerMoveNumEnemy.ToString() + "/22";
                break;
            case 3:
                NextEnemyCount.text = PlayerMgr.PlayerMoveNumEnemy.ToString() + "/17";
                break;
            case 4:
                NextEnemyCount.text = PlayerMgr.PlayerMoveNumEnemy.ToString() + "/17";
                break;
            case 5:
                NextEnemyCount.text = PlayerMgr.PlayerMoveNumEnemy.ToString() + "/12";
                break;
        }

        GameStage.text = PlayerData.GameStage.ToString();

    }
}
