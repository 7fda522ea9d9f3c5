// The start: one level, built as its scene would be, played through.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static System.Console;

// Builds one level in code, then plays it: each pass fires the chain, hits it by hand with a ball
// and prints the count, until GameOver.completeLevel is set; then it prints the outcome and
// continues.
var level = Level.Build();
var chain = Level.Find<Chain>();
// This first frame runs every Start, which the tests show launching the ball and starting the
// music.
Engine.Frame(0.02f);
while (!GameOver.completeLevel)
{
    // Engine.Frame clears the button after one frame, so each pass fires the chain once.
    Engine.button = "Fire1";
    for (int i = 0; i < 10; i++)
        Engine.Frame(0.02f);
    // The stub engine never detects overlaps, so the chain's trigger is sent by hand with the
    // first ball's collider.
    chain.gameObject.SendMessage("OnTriggerEnter2D", Level.Find<Ball>().GetComponent<Collider2D>());
    Engine.Frame(0.02f);
    WriteLine(Level.Find<BallsUI>().ballsText.text);
}
WriteLine($"Complete: {level.completeLevelUI.activeSelf}, levelReached {PlayerPrefs.GetInt("levelReached")}, timeScale {Time.timeScale}");
level.Continue();
WriteLine($"Loaded {SceneManager.GetActiveScene().name}");

public static class Level
{
    /// <summary>
    /// Throws IndexOutOfRangeException when nothing in the scene has a T.
    /// </summary>
    public static T Find<T>() => Object.FindObjectsOfType<T>()[0];

    static T Make<T>() where T : Component, new()
    {
        var go = new GameObject();
        Engine.Scene.Add(go);
        return go.AddComponent<T>();
    }

    public static GameOver Build()
    {
        // Loading empties Engine.Scene, so it must come before anything is made.
        SceneManager.LoadScene(1);
        GameObject prefab = null;
        // Size 0 is the smallest ball with no nextBall, and each later one points at the previous,
        // so prefab ends as the largest; these prefabs stay outside Engine.Scene.
        for (int size = 0; size < 3; size++)
        {
            var ball = new GameObject { tag = "Ball" }.AddComponent<Ball>();
            ball.rb = ball.gameObject.AddComponent<Rigidbody2D>();
            ball.gameObject.AddComponent<Collider2D>();
            ball.nextBall = prefab;
            prefab = ball.gameObject;
        }
        Object.Instantiate(prefab, new Vector3(), Quaternion.identity).GetComponent<Ball>().startForce = new Vector2(2, 0);
        var chain = Make<Chain>();
        chain.player = Make<Collider2D>().transform;
        chain.gameObject.AddComponent<ChainCollision>().audioSource = chain.gameObject.AddComponent<AudioSource>();
        var master = Make<GameMaster>();
        master.audioSource = Make<AudioSource>();
        master.Background = new AudioClip();
        Make<BallsUI>().ballsText = Make<Text>();
        var level = Make<GameOver>();
        level.audioSource = Make<AudioSource>();
        level.completeLevelUI = new GameObject();
        level.completeLevelUI.SetActive(false);
        level.totalBalls = 7;
        return level;
    }
}
