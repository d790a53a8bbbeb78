/*
 * A singleton around Unity's Social API that survives scene loads: the first instance logs in at
 * Awake, and any later copy destroys itself. Showing the board logs in first when needed, and
 * scores reported before a login succeeds are dropped.
 */
using UnityEngine;

public class Leaderboard : MonoBehaviour 
{
	public static Leaderboard instance;
	
	/// <summary>
	/// Only ever set to true, after a successful authentication.
	/// </summary>
	bool isLoggedIn = false;
	
	public string leaderboardID = string.Empty;
	
	void Awake()
	{
		if (instance)
		{
			Destroy(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			
			instance = this;
			
			Login();
		}
	}
    
	void Login() 
	{
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                isLoggedIn = true;
            }
        });
    }

	void LoginAndShowLeaderboard()
	{
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                isLoggedIn = true;
                UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ShowLeaderboardUI(leaderboardID, UnityEngine.SocialPlatforms.TimeScope.Week);
            }
        });
	}
	
	public void ShowLeaderboard()
    {
		if (isLoggedIn)
		{
			UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ShowLeaderboardUI(leaderboardID, UnityEngine.SocialPlatforms.TimeScope.Week);
		}
		else
		{
			LoginAndShowLeaderboard();
		}
    }
	
	public void ReportScore(long score)
    {
		if (isLoggedIn)
		{
			Social.ReportScore(score, leaderboardID, null);
		}
    }
}
