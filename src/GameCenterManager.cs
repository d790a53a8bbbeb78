/*
 * Keeps a single persistent instance across scenes. Its static calls report a score to a
 * leaderboard or show the leaderboard UI, and both act only when the local user is authenticated.
 */
using UnityEngine;
using System;

public class GameCenterManager : MonoBehaviour {
	static Action<bool> al;	
	public static GameCenterManager instance;

	void Awake()
	{
		if (instance)
		{
			Destroy(gameObject);
			return;
		}	
		DontDestroyOnLoad(gameObject);
		instance = this;
		InitLeaderBoards();
	}

	void InitLeaderBoards()
	{
	}

	public static void ReportScore(float val)
	{
		if (Social.localUser.authenticated) {
			// The score is truncated to a long, so 152.7 is reported as 152.
			Social.ReportScore((long)val, "com.alvizo.offroadmadness.bestdistance", (bool success) => {
				Debug.Log(success ? "Reported score successfully" : "Failed to report score");
			});
		}
	}
	void ProcessAuthentication (bool success)
	{
		if (success) {
			Debug.Log("Authenticated, checking achievements");
		} else {
			Debug.Log("Failed to authenticate");
		}
	}

	public static void ShowLeaderBoards()
	{
		if (Social.localUser.authenticated) {
			Social.ShowLeaderboardUI();
		}
	}
}
