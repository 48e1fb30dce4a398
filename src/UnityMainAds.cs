/*
 * Plays a rewarded video when the placement is ready. Only a view watched to the end adds 100
 * acorns, stores the new total under the "Acorn" key and shows the reward panel.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityMainAds : MonoBehaviour
{
    public GameObject AdsRewordUi;
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                
                PlayerData.Acorn += 100;
                EncryptedPlayerPrefs.SetInt("Acorn", PlayerData.Acorn);
                AdsRewordUi.SetActive(true);
                break;
            // Skipped or failed views give nothing.
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }
}
