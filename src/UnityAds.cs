/*
 * Shows a rewarded video during play while PlayerData.AdsCount is above zero, hiding the pause,
 * suicide and ads buttons until the result callback brings them back. Only a finished view clears
 * the board through TileManager.AdsSkill, restarts the EBlock and enemy spawn counters and uses up
 * one ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour
{
    public GameObject PauseButton;
    public GameObject SuicideButton;
    public GameObject AdsButton;


    public void ShowRewardedAd()
    {

        if (PlayerData.AdsCount > 0)
        {
            // If the placement is not ready nothing happens and the buttons stay visible.
            if (Advertisement.IsReady("rewardedVideo"))
            {
                PauseButton.SetActive(false);
                SuicideButton.SetActive(false);
                AdsButton.SetActive(false);
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
            }
        }
       
    }
 

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                PauseButton.SetActive(true);
                SuicideButton.SetActive(true);
                AdsButton.SetActive(true);
                TileManager.Instance.AdsSkill();
                PlayerMgr.PlayerMoveNumEBlock = 0;
                PlayerMgr.PlayerMoveNumEnemy = 0;
                // Skipped or failed views below leave AdsCount unchanged.
                PlayerData.AdsCount -= 1;

                
                break;
            case ShowResult.Skipped:
                PauseButton.SetActive(true);
                SuicideButton.SetActive(true);
                AdsButton.SetActive(true);
                break;
            case ShowResult.Failed:
                PauseButton.SetActive(true);
                SuicideButton.SetActive(true);
                AdsButton.SetActive(true);
                break;
        }
    }
}
