/*
 * When it starts, it builds a default Google Play Games configuration, makes it the active Social
 * platform and signs in the local user. OnShowLeaderBoard opens the native leaderboard screen for
 * ID_LEADERBOARD.
 */
using UnityEngine;
using System;

public class LeaderBoard : MonoBehaviour {
	public static string ID_LEADERBOARD= "YOUR_LEADERBOARD_ID";
	// Use this for initialization
	static Action<bool> mb;
	void Start () {
        GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder().Build();
        GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);
        GooglePlayGames.PlayGamesPlatform.Activate();
        LogIn();
    }
	public void LogIn() {
		// The sign-in result is ignored, so a failed sign-in has no visible effect here.
		Social.localUser.Authenticate (( bool success ) => 
		{

		});
	}

	public void OnShowLeaderBoard() {
        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(ID_LEADERBOARD);
	}
}
