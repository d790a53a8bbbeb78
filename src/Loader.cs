/*
 * Shows a loading overlay that persists across scene changes and switches scenes through it.
 * LoadLevel stores the target scene name in a static field and spawns the overlay prefab only when
 * no live instance exists. The overlay's Load method switches the scene at most once. After the
 * new scene loads, the overlay plays its tweens in reverse, repeats its sound and destroys itself.
 */
using System.Collections;
using UnityEngine;

public class Loader : MonoBehaviour
{
    public UILabel text;
    public TweenScale tweenScale;
    public TweenRotation tweenRotate;
    public TweenAlpha tweenAlpha;
    public static GameObject instance;
    public static string loadLevelName;
    public AudioClip sound;
    /// <summary>
    /// Cycles 1, 2, 3, then back to 1. ChangeCounter advances it every 0.35 seconds, and Update
    /// shows it as one, two or three dots.
    /// </summary>
    int counter = 1;

    /// <summary>
    /// Keeps Load from switching scenes more than once for each overlay object, even if it is
    /// called repeatedly.
    /// </summary>
    private bool hasLoaded;

    private void Awake()
    {
        name = "Loader";
        // The overlay has to survive the scene change so it can fade out in the new scene.
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        InvokeRepeating("ChangeCounter", 0.35f, 0.35f);
        hasLoaded = false;
        Sounds.Play(sound);
    }

  public static void LoadLevel(string levelName)
    {
        loadLevelName = levelName;
        CheckInstance();
    }

    static void CheckInstance()
    {
        if (!instance)
        {
            // Unity treats a destroyed object as false here, so after Destroy has run, the next
            // call spawns a fresh prefab copy.
            instance = Instantiate(Resources.Load("Prefabs/Loader"), Vector3.zero, Quaternion.identity) as GameObject;
            Resources.UnloadUnusedAssets();
        }
    }

    public void Load()
    {
        if (!hasLoaded)
        {
            hasLoaded = true;
            Application.LoadLevel(loadLevelName);
        }
    }

    void OnLevelWasLoaded()
    {
        StartCoroutine(FadeOut());
    }

    IEnumerator FadeOut()
    {
        // With Play(false) the tweens run in reverse. Scale and rotation start after 0.8 seconds
        // and alpha after 0.5 seconds.
        tweenScale.delay = 0.8f;
        tweenRotate.delay = 0.8f;
        tweenAlpha.delay = 0.5f;

        tweenScale.Play(false);
        tweenRotate.Play(false);
        tweenAlpha.Play(false);

        // Runs alongside this coroutine and removes the overlay 1.4 seconds from now.
        StartCoroutine(Destroy());

        yield return new WaitForSeconds(0.35f);

        Sounds.Play(sound);
    }

    void Update()
    {
        for (int i = 0; i < 4; i++)
        {
            if (counter == 1)
            {
                text.text = "loading.";
            }
            if (counter == 2)
            {
                text.text = "loading..";
            }
            if (counter == 3)
            {
                text.text = "loading...";
            }
        }
    }

    void ChangeCounter()
    {
        counter++;
        if (counter > 3)
        {
            counter = 1;
        }
        
    }

    public IEnumerator Destroy()
    {
        yield return new WaitForSeconds(1.4f);
        Destroy(gameObject);
    }
}
