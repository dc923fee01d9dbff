/*
 * Drives the in-level scripts through the shared Stage host. Each test builds the objects a script
 * needs, advances simulated time with Host.Step and fires contacts with Host.Touch, Host.Part and
 * Visit. It then asserts on component state, on the active scene and on the saves read back
 * through SaveSystem. The coin tests share the gate and body fields, which Level replaces on every
 * call, so each test calls Level before using either. A test's earlier saves feed its later
 * checks.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

/// <summary>J7–J16: the player, the HUD and what a level holds.</summary>
public class LevelTests : Stage
{
    [Fact]
    public void PlayerRunsJumpsAndIsGroundedOnlyByItsFeet()
    {
        GameObject player = Player();
        PlayerMovement move = player.GetComponent<PlayerMovement>();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // Holding right for 0.04 s must give an x speed of exactly 6, a flipped sprite and
        // moveSpeed 1. The jump then needs only one 0.02 s step to give an upward speed and a
        // velocityY of 1.
        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        Host.Step(0.04f);
        Assert.Equal(6, body.velocity.x);
        Assert.True(move.sprite.flipX);
        Assert.Equal(1, move.animator.GetFloat("moveSpeed"));
        CrossPlatformInputManager.SetButtonDown("Jump");
        Host.Step(0.02f);
        Assert.True(body.velocity.y > 0);
        Assert.Equal(1, move.animator.GetFloat("velocityY"));

        BoxCollider2D platform = Add<BoxCollider2D>("Ground", "Platform");
        // The feet visit the platform once first. After that, a touch by the body collider alone
        // must leave the player airborne with button1 off, so only the feet collider decides
        // grounding.
        Visit(move.boxCollide, platform.gameObject);
        Host.Touch(player.GetComponent<BoxCollider2D>(), platform);
        Host.Step(0.04f);
        Assert.False(move.isGrounded);
        Assert.False(move.button1.interactable);
        // Grounding and button1 follow the feet's contacts both ways. Touching sets both and
        // parting clears both, each seen after one 0.04 s step.
        Host.Touch(move.boxCollide, platform);
        Host.Step(0.04f);
        Assert.True(move.isGrounded);
        Assert.True(move.button1.interactable);
        Host.Part(move.boxCollide, platform);
        Host.Step(0.04f);
        Assert.False(move.isGrounded);
        Assert.False(move.button1.interactable);
    }

    [Fact]
    public void SpikesHurtAgainAfterTwoSecondsAndAFallEndsTheGame()
    {
        SceneManager.LoadScene("Level 1");
        GameObject player = Player();
        PlayerHealth health = player.GetComponent<PlayerHealth>();
        Host.Step(0.02f);
        // The hit takes half a heart, 3 to 2.5. It shows halfHeart in the third slot, disables all
        // four control buttons and knocks the player back at (4, 11.5). The controls return within
        // 0.82 s (0.02 + 0.8).
        Host.Touch(player.GetComponent<BoxCollider2D>(), Add<BoxCollider2D>("Spikes", "Spikes"));
        Host.Step(0.02f);
        Assert.Equal(2.5f, health.health);
        Assert.Same(health.halfHeart, health.hearts[2].sprite);
        Assert.False(health.Left.interactable || health.Right.interactable || health.Jump.interactable || health.Book.interactable);
        Assert.Equal(new Vector2(4, 11.5f), player.GetComponent<Rigidbody2D>().velocity);
        Host.Step(0.8f);
        Assert.True(health.Left.interactable && health.Right.interactable && health.Jump.interactable && health.Book.interactable);
        // No Part follows, so the spikes keep touching and damage repeats. At 1.92 s after the
        // hit, health is still 2.5; by 2.04 s another half heart is gone, putting the repeat near
        // two seconds.
        Host.Step(1.1f);
        Assert.Equal(2.5f, health.health);
        Host.Step(0.12f);
        Assert.Equal(2f, health.health);

        // Touching a Fall-tagged pit empties health at once and raises the game-over sprite to
        // sorting order 50.
        Host.Touch(player.GetComponent<BoxCollider2D>(), Add<BoxCollider2D>("Pit", "Fall"));
        Host.Step(0.02f);
        Assert.Equal(0, health.health);
        Assert.Equal(50, health.gameOver.GetComponent<SpriteRenderer>().sortingOrder);
        // The menu loads between 2.98 s (0.02 + 2.96) and 3.02 s after the fall.
        Host.Step(2.96f);
        Assert.Equal("Level 1", SceneManager.GetActiveScene().name);
        Host.Step(0.04f);
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FruitHealsHalfAHeartButNotAtFullHealth()
    {
        // No Host.Step runs in this test, so the fruit must act within the touch itself.
        PlayerHealth health = Add<PlayerHealth>("Player", "Player");
        Collider2D body = health.gameObject.AddComponent<BoxCollider2D>();
        Fruit[] fruits = { Add<Fruit>("Banana"), Add<Fruit>("Mango") };
        foreach (Fruit fruit in fruits)
        {
            fruit.playHealth = health;
            fruit.gameObject.AddComponent<BoxCollider2D>();
        }
        // Health 2 plus half a heart gives 2.5 and hides the eaten fruit. At 3, which counts as
        // full here, the mango neither heals nor disappears.
        health.health = 2;
        Host.Touch(body, fruits[0].GetComponent<Collider2D>());
        Assert.Equal(2.5f, health.health);
        Assert.False(fruits[0].gameObject.activeSelf);
        health.health = 3;
        Host.Touch(body, fruits[1].GetComponent<Collider2D>());
        Assert.Equal(3, health.health);
        Assert.True(fruits[1].gameObject.activeSelf);
    }

    [Fact]
    public void TimerCountsDownAndAtZeroTakesAllHealth()
    {
        Timer timer = Add<Timer>("Timer");
        timer.timerText = Add<Text>("Time");
        timer.playHealth = Player().GetComponent<PlayerHealth>();
        // 65 s is 1:05, so one second later the text reads 1:04, minutes then zero-padded seconds.
        timer.countdownTimer = 65;
        Host.Step(1);
        Assert.Equal("1:04", timer.timerText.text);
        // After 64.98 s in all, 0.02 s remain and health is still 3. The next 0.04 s crosses zero
        // and health drops to 0.
        Host.Step(63.98f);
        Assert.Equal(3, timer.playHealth.health);
        Host.Step(0.04f);
        Assert.Equal(0, timer.playHealth.health);
    }

    /// <summary>
    /// Both are set by Level and replaced on each call with objects of the freshly loaded scene.
    /// </summary>
    GateTriggers gate;
    Collider2D body;

    /// <summary>Loads a level with three coins, its gate, and a player carrying T.</summary>
    GameObject[] Level<T>(out T carrier) where T : MonoBehaviour, new()
    {
        // Reloading gives each call fresh coins, gate and player, so one test can replay the level
        // against the save that earlier plays left.
        SceneManager.LoadScene("Level 1");
        GameObject[] coins = Stones("Coin", "Coin 1", "Coin 2", "Coin 3");
        gate = Add<GateTriggers>("Gate");
        gate.victoryScreen = Make("Victory");
        gate.gameObject.AddComponent<BoxCollider2D>();
        body = Add<BoxCollider2D>("Player", "Player");
        carrier = body.gameObject.AddComponent<T>();
        return coins;
    }

    [Fact]
    public void LevelCoinsSavePickupsAndHideThemNextTime()
    {
        GameObject[] coins = Level(out LevelCoins level);
        level.gateTrigger = gate;
        // One step lets the script start, and the coin save file must exist by then, before any
        // coin is taken.
        Host.Step(0.02f);
        Assert.True(File.Exists(saves + "/LevelCoins.epic"));
        Host.Touch(body, coins[1].GetComponent<Collider2D>());
        Assert.False(coins[1].activeSelf);
        gate.victory = true;
        // The taken coin is recorded only because victory is set first. coinLevel 1 counts the
        // single coin taken in this run.
        level.save();
        Assert.Equal(new[] { false, true, false }, SaveSystem.loadPlayer().acquired);
        Assert.Equal(1, SaveSystem.loadPlayer().coinLevel);

        // The replay hides exactly the saved coin. quitSave then zeroes coinLevel but keeps the
        // acquired flags.
        coins = Level(out level);
        Host.Step(0.02f);
        Assert.Equal(new[] { true, false, true }, coins.Select(c => c.activeSelf));
        level.quitSave();
        Assert.Equal(0, SaveSystem.loadPlayer().coinLevel);
        Assert.Equal(new[] { false, true, false }, SaveSystem.loadPlayer().acquired);

        // The bytes left by quitSave are kept. LevelCoins1 hides the saved coin and takes Coin 3,
        // yet after a won save it leaves the file byte-for-byte the same.
        byte[] saved = File.ReadAllBytes(saves + "/LevelCoins.epic");
        coins = Level(out LevelCoins1 other);
        other.gateTrigger = gate;
        Host.Step(0.02f);
        Assert.False(coins[1].activeSelf);
        Host.Touch(body, coins[2].GetComponent<Collider2D>());
        Assert.False(coins[2].activeSelf);
        gate.victory = true;
        other.save();
        Assert.Equal(saved, File.ReadAllBytes(saves + "/LevelCoins.epic"));
    }

    [Fact]
    public void CoinFlagsSavedForAnotherCoinCountFitThisLevel()
    {
        // Another level saved four flags, its fourth coin taken.
        LevelCoins before = Add<LevelCoins>("Player");
        before.acquired = new[] { false, false, false, true };
        before.savePlayer();
        GameObject[] coins = Level(out LevelCoins1 other);
        other.gateTrigger = gate;
        Host.Step(0.02f);
        Host.Touch(body, coins[2].GetComponent<Collider2D>());
        gate.victory = true;
        // Against a four-flag save and three coins, the one coin taken here still counts as one
        // museum coin.
        other.save();
        Assert.Equal(1, other.museumCoins);

        // One saved flag, for its first coin, in a level of three.
        coins = Level(out LevelCoins level);
        level.gateTrigger = gate;
        // This is saved before the step, so the script starts from a one-flag save. Flag 0 hides
        // the first coin, and taking the third gives [true, false, true], with coinLevel 1 for the
        // single new coin.
        level.acquired = new[] { true };
        level.savePlayer();
        Host.Step(0.02f);
        Host.Touch(body, coins[2].GetComponent<Collider2D>());
        Assert.Equal(new[] { false, true, false }, coins.Select(c => c.activeSelf));
        gate.victory = true;
        level.save();
        Assert.Equal(new[] { true, false, true }, SaveSystem.loadPlayer().acquired);
        Assert.Equal(1, SaveSystem.loadPlayer().coinLevel);
    }

    [Fact]
    public void CoinsSaveOnceAndOnlyThroughAWonGate()
    {
        GameObject[] coins = Level(out LevelCoins level);
        level.gateTrigger = gate;
        Host.Step(0.02f);
        Host.Touch(body, coins[0].GetComponent<Collider2D>());
        // Without a win, save writes no flags.
        level.save();
        Assert.Equal(new[] { false, false, false }, SaveSystem.loadPlayer().acquired);

        coins = Level(out level);
        level.gateTrigger = gate;
        Host.Step(0.02f);
        Host.Touch(body, coins[0].GetComponent<Collider2D>());
        gate.victory = true;
        level.save();
        // After the won save, the touch leaves coin 2 active. The later quitSave keeps coinLevel 1
        // and the flags that the won save wrote.
        Host.Touch(body, coins[1].GetComponent<Collider2D>());
        level.quitSave();
        Assert.True(coins[1].activeSelf);
        Assert.Equal(1, SaveSystem.loadPlayer().coinLevel);
        Assert.Equal(new[] { true, false, false }, SaveSystem.loadPlayer().acquired);
    }

    [Fact]
    public void GateSavesCoinsForThePlayerOnlyAndTheEndGateEndsTheGame()
    {
        GameObject[] coins = Level(out LevelCoins level);
        level.gateTrigger = gate;
        gate.levelCoin = level;
        Host.Step(0.02f);
        Host.Touch(body, coins[0].GetComponent<Collider2D>());
        // The gate ignores a Ghost Fireball touch: 0.2 s later the level is still loaded.
        Host.Touch(Add<BoxCollider2D>("Fireball", "Ghost Fireball"), gate.GetComponent<Collider2D>());
        Host.Step(0.2f);
        Assert.Equal("Level 1", SceneManager.GetActiveScene().name);
        // The player's touch saves at once, and the menu follows within 0.1 s.
        Host.Touch(body, gate.GetComponent<Collider2D>());
        Assert.Equal(1, SaveSystem.loadPlayer().coinLevel);
        Host.Step(0.1f);
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);

        EndGate end = Add<EndGate>("End Gate");
        // Unlike the gate, the end gate reacts to a Ghost Fireball touch and loads the ending
        // cutscene with no step.
        Host.Touch(Add<BoxCollider2D>("Fireball", "Ghost Fireball"), end.gameObject.AddComponent<BoxCollider2D>());
        Assert.Equal("Cutscene End", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PauseHoldsTimeAndQuitSavesCoinsAndLeaves()
    {
        GameObject[] coins = Level(out LevelCoins level);
        PauseButton pause = Add<PauseButton>("Pause Menu");
        pause.resume = UIButton("Resume");
        pause.quit = UIButton("Quit");
        pause.pause = UIButton("Pause");
        pause.pauseScreen = Make("Pause Screen");
        pause.outline = Make("Outline");
        pause.outline1 = Make("Outline 1");
        pause.bookButton = UIButton("Book");
        pause.levelCoins = level;
        // The pause button is still off at 2 s. The ten seconds spent at time scale 0 don't bring
        // it back; it returns only after 3.02 s more at normal speed.
        Host.Step(2);
        Assert.False(pause.pause.interactable);
        pause.pauseGame();
        Assert.Equal(0, Time.timeScale);
        Assert.True(pause.pauseScreen.activeSelf);
        Host.Step(10);
        Assert.False(pause.pause.interactable);
        pause.resumeGame();
        Assert.Equal(1, Time.timeScale);
        Assert.False(pause.pauseScreen.activeSelf);
        Host.Step(3.02f);
        Assert.True(pause.pause.interactable);

        Host.Touch(body, coins[0].GetComponent<Collider2D>());
        // Even with museumCoins at 1, quitGame saves coinLevel 0. It keeps the coin just taken in
        // the flags, then leaves within 0.1 s.
        level.museumCoins = 1;
        pause.quitGame();
        Assert.Equal(0, SaveSystem.loadPlayer().coinLevel);
        Assert.Equal(new[] { true, false, false }, SaveSystem.loadPlayer().acquired);
        Host.Step(0.1f);
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BookOpensBeforeTheCameraTurnsPagesAndCloses()
    {
        ActionButtons actions = Add<ActionButtons>("HUD");
        actions.cam = Add<Camera>("Main Camera");
        // Opening moves the book from (0, 50, 0) to the camera's x and y, at z 0 in front of the
        // camera at z -10.
        actions.cam.transform.position = new Vector3(5, 3, -10);
        actions.book = Add<SpriteRenderer>("Book").gameObject;
        actions.book.transform.position = new Vector3(0, 50, 0);
        actions.bookButton = Make("Book Button");
        actions.leftArrow = Make("Left Arrow");
        actions.rightArrow = Make("Right Arrow");
        actions.image1 = new Sprite();
        actions.image2 = new Sprite();
        actions.bookButton1();
        Assert.Equal(new Vector3(5, 3, 0), actions.book.transform.position);
        Assert.False(actions.bookButton.activeSelf || actions.leftArrow.activeSelf);
        // Turning right shows image2, reveals the left arrow and hides the right. Turning left
        // brings image1 back, and closing restores the start position and all three controls.
        actions.rightArrow1();
        Assert.Same(actions.image2, actions.book.GetComponent<SpriteRenderer>().sprite);
        Assert.True(actions.leftArrow.activeSelf && !actions.rightArrow.activeSelf);
        actions.leftArrow1();
        Assert.Same(actions.image1, actions.book.GetComponent<SpriteRenderer>().sprite);
        actions.backArrow1();
        Assert.Equal(new Vector3(0, 50, 0), actions.book.transform.position);
        Assert.True(actions.bookButton.activeSelf && actions.leftArrow.activeSelf && actions.rightArrow.activeSelf);
    }

    [Fact]
    public void SpeechBubbleShowsWhileThePlayerStaysAndOnlyOnce()
    {
        Dialogues dialogue = Add<Dialogues>("Elder");
        Collider2D area = dialogue.gameObject.AddComponent<BoxCollider2D>();
        dialogue.image1 = Add<SpriteRenderer>("Bubble", "Speech").gameObject;
        SpriteRenderer bubble = dialogue.image1.GetComponent<SpriteRenderer>();
        bubble.enabled = false;
        Collider2D player = Add<BoxCollider2D>("Player", "Player");
        Host.Touch(player, area);
        Assert.True(bubble.enabled);
        Host.Part(player, area);
        Assert.False(bubble.enabled);
        // A second entry leaves the bubble off, so it shows only on the first visit.
        Host.Touch(player, area);
        Assert.False(bubble.enabled);
    }

    [Fact]
    public void ParallaxLayerFollowsTheCameraByItsFactor()
    {
        Parallax layer = Add<Parallax>("Mountains");
        layer.gameObject.AddComponent<SpriteRenderer>();
        layer.transform.position = new Vector3(2, 1, 0);
        layer.cam = Make("Main Camera");
        layer.cam.transform.position = new Vector3(10, 0, -10);
        // The expected x is 2 + 0.5 × 10 = 7: the layer moves by half the camera's x, while y and
        // z stay as they were.
        layer.parallaxEffect = 0.5f;
        Host.Step(0.02f);
        Assert.Equal(new Vector3(7, 1, 0), layer.transform.position);
    }
}
