/*
 * Handles the main menu: it caps the frame rate, applies the starting prefs, starts the music and
 * routes each button through Loader. Shop records MainMenu as its return scene.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

    public AudioClip bgm;
    
    void Awake ()
    {
        Application.targetFrameRate = 60;    
    }

	void Start () 
    {
        Prefs.SetStartPrefs();
        Sounds.BGM(bgm);
	}
    void Play()
    {
        Loader.LoadLevel("Game");
    }

    void Shop()
    {
        Prefs.lastScene = "MainMenu";
        Loader.LoadLevel("Shop");
    }

    void LeaderBoards()
    {
        Leaderboard.instance.ShowLeaderboard();
    }

    void RateApp()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.offroadmadness");
    }
}
