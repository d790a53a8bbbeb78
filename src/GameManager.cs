/*
 * Drives the in-game HUD and the end-of-run screen from static flags that other scripts set.
 * GasControl, for example, sets isGameOver and gameOverType when gas runs out, and Update reacts
 * by tweening the results panels in and the HUD out. Start resets both flags on each scene load,
 * because static fields outlive scene reloads. Restart, MainMenu and Pause are coroutines that
 * restore or stop time around scene loads and menu tweens, and Resume reverses what Pause shows.
 * New best distances are saved through Prefs and reported through the Leaderboard singleton.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour
{
    public static bool isGameOver = false;
    public static bool hasStarted;
    public static GameOverType gameOverType;

    public bool isPaused;

    public TweenPosition results_gameover_crash;
    public TweenPosition results_gameover_outOfGas;
    public TweenPosition results_score;
    public TweenPosition results_shop;
    public TweenPosition restart;
    public TweenPosition leaderboards;
    public TweenPosition moreGames;
    public TweenPosition distanceGUI;
    public TweenPosition bestGUI;
    public TweenPosition coinsGUI;
    public TweenPosition gasBarGUI;
    public TweenPosition pauseButton;
    public TweenPosition pauseMenu;
    public TweenScale newBest;
    public TweenPosition buttonsRight;
    public TweenPosition buttonsLeft;
    public UILabel resultsDistance;


    public CameraZoom cam;

    void Awake()
    {

    }

    void Start()
    {
        isGameOver = false;
        hasStarted = false;
        ChartboostController.CacheAds(CBLocation.GameOver);
    }

    void Update()
    {
        // Play(true) runs an NGUI tween forward to show an element and Play(false) runs it back to
        // hide one. This block repeats every frame for as long as isGameOver stays true.
        if (isGameOver == true)
        {
            cam.Shake();

            buttonsRight.Play(true);
            buttonsLeft.Play (true);
            results_score.Play(true);
            restart.Play(true);
            leaderboards.Play(true);
            moreGames.Play(true);

            results_shop.Play(true);

            coinsGUI.Play(false);
            distanceGUI.Play(false);
            gasBarGUI.Play(false);
            pauseButton.Play(false);
            bestGUI.Play(false);

            if (gameOverType == GameOverType.Crash)
            {
                results_gameover_crash.Play(true);
            }
            if (gameOverType == GameOverType.OutOfGas)
            {
                results_gameover_outOfGas.Play(true);
            }

            //update score
            resultsDistance.text = "distance: " + DistanceControl.totalDistance.ToString() + "m";

            //set best score
            if (DistanceControl.totalDistance >= Prefs.GetHighScore())
            {
                // The comparison uses >=, so matching the stored best also counts as a new best,
                // and that distance is saved and reported.
                newBest.Play(true);
                Prefs.SetHighScore(DistanceControl.totalDistance);
                Leaderboard.instance.ReportScore(DistanceControl.totalDistance);
            }
        }
    }

    IEnumerator Restart()
    {
        // Time is restored before the wait because WaitForSeconds counts scaled time and would
        // never finish while a pause holds timeScale at 0.
        Time.timeScale = 1;
        pauseMenu.Play(false);

        ChartboostController.ShowAds(CBLocation.GameOver);

        yield return new WaitForSeconds(0.3f);
        
        Loader.LoadLevel("Game");
    }

    IEnumerator MainMenu()
    {
        Time.timeScale = 1;
        pauseMenu.Play(false);

        yield return new WaitForSeconds(0.3f);

        Loader.LoadLevel("MainMenu");
    }

    IEnumerator Pause()
    {
        if (isPaused == false)
        {
            buttonsRight.Play(true);
            buttonsLeft.Play (true);
            pauseMenu.Play(true);
            distanceGUI.Play(false);
            bestGUI.Play(false);
            gasBarGUI.Play(false);
            coinsGUI.Play(false);
            pauseButton.Play(false);

            // The wait has to happen before timeScale drops to 0, or the scaled WaitForSeconds
            // would never complete.
            yield return new WaitForSeconds(0.2f);

            Time.timeScale = 0f;
            isPaused = true;
        }
        else
        {
            Resume();
        }
    }

    void Resume()
    {
        Time.timeScale = 1f;
        isPaused = false;

        buttonsRight.Play(false);
        buttonsLeft.Play(false);
        pauseMenu.Play(false);
        distanceGUI.Play(true);
        bestGUI.Play(true);
        coinsGUI.Play(true);
        gasBarGUI.Play(true);
        pauseButton.Play(true);
    }

    void Shop()
    {
        // This is kept in a static field, so it survives the load of the Shop scene.
        Prefs.lastScene = "Game";
        Loader.LoadLevel("Shop");
    }

    void ShowMoreGames()
    {
        ChartboostController.ShowMoreGames();
    }

    void LeaderBoards()
    {
        Leaderboard.instance.ShowLeaderboard();
    }
}
