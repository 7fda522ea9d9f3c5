/*
 * xUnit makes a new GameTests for each test, so the field initializer rebuilds the level and the
 * constructor's frame runs every Start before the test body. Tests then drive frames, buttons and
 * trigger messages by hand and compare tuples of state. Statics such as GameOver.Balls,
 * Chain.IsFired and PlayerPrefs outlive a rebuild, which several tests rely on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    GameOver level = Level.Build();

    public GameTests() => Engine.Frame(1);

    [Fact]
    public void LevelStartMovesTheBallAndPlaysMusic()
    {
        var master = Level.Find<GameMaster>();
        Assert.Equal((new Vector2(2, 0), master.Background, true), (Level.Find<Ball>().rb.velocity, master.audioSource.clip, master.audioSource.isPlaying));
    }

    [Fact]
    public void BallsSplitAndTheCounterFollows()
    {
        Level.Find<Ball>().Split();
        // Taken right after Split, so it holds the two new halves; the frame then lets the counter
        // catch up from 7 to 6.
        var a = Object.FindObjectsOfType<Ball>();
        Engine.Frame(1);
        Assert.Equal(("6 Balls", 0.25f, -0.25f, new Vector2(2, 5), new Vector2(-2, 5)),
            (Level.Find<BallsUI>().ballsText.text, a[0].rb.position.x, a[1].rb.position.x, a[0].startForce, a[1].startForce));
        a[0].Split();
        // After a[0] is removed and its halves appended, index 1 is a smallest ball whose split
        // adds none: three splits take 7 to 4, with 2 balls left.
        Object.FindObjectsOfType<Ball>()[1].Split();
        Assert.Equal((4, 2), (GameOver.Balls, Object.FindObjectsOfType<Ball>().Length));
    }

    [Fact]
    public void ChainFollowsThePlayerUntilFired()
    {
        Chain.IsFired = true;
        // IsFired is static and survives the rebuild, so this checks that the new chain's first
        // frame clears it.
        Level.Build();
        var chain = Level.Find<Chain>();
        chain.player.position = new Vector3(3, 4, 0);
        Engine.Frame(1);
        Assert.Equal((false, chain.player.position, 0f), (Chain.IsFired, chain.transform.position, chain.transform.localScale.y));
        Engine.button = "Fire1";
        Engine.Frame(0.5f);
        // The button was cleared after the 0.5 s frame, so this frame only continues the shot
        // already fired.
        Engine.Frame(0.25f);
        Assert.Equal(1.5f, chain.transform.localScale.y);
    }

    [Fact]
    public void ChainContactEndsTheShotAndSplitsOnlyBalls()
    {
        var chain = Level.Find<Chain>();
        var sound = Level.Find<ChainCollision>().audioSource;
        Chain.IsFired = true;
        // Touching the player's collider must end the shot without a sound or a split.
        chain.gameObject.SendMessage("OnTriggerEnter2D", chain.player.GetComponent<Collider2D>());
        Assert.Equal((false, false, 7), (Chain.IsFired, sound.isPlaying, GameOver.Balls));
        chain.gameObject.SendMessage("OnTriggerEnter2D", Level.Find<Ball>().GetComponent<Collider2D>());
        Assert.Equal((true, 6), (sound.isPlaying, GameOver.Balls));
    }

    [Fact]
    public void LevelCompletesOnceWhenNoBallIsLeft()
    {
        // A negative count must also complete the level; the next frame checks that completion
        // does not run twice and overwrite levelReached.
        GameOver.Balls = -1;
        Engine.Frame(1);
        Assert.Equal((true, true, 2, 0f), (level.completeLevelUI.activeSelf, level.audioSource.isPlaying, PlayerPrefs.GetInt("levelReached"), Time.timeScale));
        PlayerPrefs.SetInt("levelReached", 1);
        Engine.Frame(1);
        Assert.Equal(1, PlayerPrefs.GetInt("levelReached"));
        Level.Build();
        Engine.Frame(1);
        Assert.Equal((1f, 7), (Time.timeScale, GameOver.Balls));
        // With levelReached already 3, completing this level must not lower it to 2.
        PlayerPrefs.SetInt("levelReached", 3);
        GameOver.Balls = 0;
        Engine.Frame(1);
        Assert.Equal(3, PlayerPrefs.GetInt("levelReached"));
    }

    [Fact]
    public void ButtonsRetryGoToTheMenuOrContinue()
    {
        level.Retry();
        // Retry reloads build index 1, which in the stub also empties the scene.
        Assert.Equal((1, 0), (SceneManager.GetActiveScene().buildIndex, Engine.Scene.Count));
        level.Menu();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        level.Continue();
        Assert.Equal("Level 2", SceneManager.GetActiveScene().name);
    }
}
