/*
 * Thin wrapper over Unity's Social API: Login starts authentication with a callback that only logs
 * the outcome, ShowLeaderboards opens the platform UI, and SubmitScore reports an integer score to
 * a named leaderboard, logging success or failure asynchronously.
 */
using UnityEngine;

public class SocialPlatformWrapper
{
	public SocialPlatformWrapper()
	{
	}
	
	public void Login()
	{
		Social.localUser.Authenticate(ProcessAuthentication);
	}
	
	public void ShowLeaderboards()
	{
		Social.ShowLeaderboardUI();
	}
	
	public void SubmitScore(string leaderboard, int score)
	{
		Debug.Log("Submitting Score " + score + " to leaderboard " + leaderboard);
		Social.ReportScore(score, leaderboard, success => Debug.Log(success ? "Score reported" : "Failed to report score"));
	}
	
	private void ProcessAuthentication(bool success)
	{
		if (success)
		{		
			Debug.Log("Authenticated, checking achievements");
		}
		else
		{
			Debug.Log("Failed to authenticate");
		}
	}
}
