/*
 * Sets up Google Play Games as the Social platform and reports the stored best score to a
 * leaderboard. Awake has to run before the other methods, because they go through Social, which
 * Activate points at Play Games. ShowLeaderboardUI signs in first when needed. On both paths, it
 * shows the leaderboard only after the score report succeeds.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using System;

public class GPGSManager : MonoBehaviour
{
	private Action<bool> signInCallback;
	
	
	private void Awake()
	{
		
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
	}
	
	
		void Start () {
	}
	
	public void SignIn()
	{
		if (!Social.localUser.authenticated)
		{
			Social.localUser.Authenticate((bool success) => {
			});
		}
	}
	
	public void SignOut()
	{
		if (Social.localUser.authenticated)
		{
			PlayGamesPlatform.Instance.SignOut();
		}
	}
	public void ShowLeaderboardUI()
	{
		if (!Social.localUser.authenticated)
		{
			Social.localUser.Authenticate((bool success) => {
				if (success)
				{
					Social.ReportScore(PlayerData.MaxScore, "YOUR_LEADERBOARD_ID", Scoresuccess =>
					{
						if (Scoresuccess)
						{
							PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
						}
					});


				}
			});
		}
		else
		Social.ReportScore(PlayerData.MaxScore, "YOUR_LEADERBOARD_ID", success =>
		{
			if (success)
			{
				PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
			}
		});
	}
	public void SendBoardScore(int Score)
	{
		// The null callback means the outcome of this report is not observed.
		Social.ReportScore(Score, "YOUR_LEADERBOARD_ID", null);
	}


}
