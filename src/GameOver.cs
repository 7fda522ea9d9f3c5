/*
 * Holds the level's remaining ball count as static state shared with Ball. When it reaches zero,
 * the level ends: the completion UI shows, a sound plays, time freezes, and the highest unlocked
 * level is saved in PlayerPrefs. Start resets the statics and timeScale, because statics outlive
 * scene loads through Retry, Menu or Continue.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour {
    public static int Balls = 0;
    public static bool levelWon;
    public static bool IsGameOver;
    public GameObject completeLevelUI;
    public static bool completeLevel;
    public SceneFader sceneFader;
    public AudioClip gameCompleteSound;
    public AudioSource audioSource;
    public int totalBalls = 10;
    public string menuSceneName = "MainMenu";
    public string nextLevel = "Level 2";
    public int levelToUnlock = 2;

    public void Retry()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);    // load current level
    }

    public void Menu()
    {
        SceneManager.LoadScene(menuSceneName);                
    }

    public void Continue()
    {
        SceneManager.LoadScene(nextLevel);
    }

    public void PlaySound()
    {
        audioSource.clip = gameCompleteSound;
        audioSource.Play();
    }

    // Use this for initialization
    void Start () {

        levelWon = false;
        completeLevel = false;
        // The win sets timeScale to 0, and loading a scene does not restore it.
        Time.timeScale = 1f;    //play
        Balls = totalBalls;
        IsGameOver = false;
    }
	
	// Update is called once per frame
	void Update () {
        if (levelWon)
        {
            // Keeps the win handling to one frame instead of repeating it every frame.
            return;
        }

        // Balls starts at totalBalls and drops by one per split, so with 10 the level ends on the
        // tenth split.
        if (Balls <= 0)
        {
            levelWon = true;
            completeLevelUI.SetActive(true);
            PlaySound();
            IsGameOver = true;
            completeLevel = true;
            //unlock next level
            PlayerPrefs.SetInt("levelReached", System.Math.Max(levelToUnlock, PlayerPrefs.GetInt("levelReached")));

            if (completeLevel)
            {
                Time.timeScale = 0f;   //freeze game
            }
            else
            {
                Time.timeScale = 1f;    //play
            }
        }

       

    }
}
