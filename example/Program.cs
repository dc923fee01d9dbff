// The start: plays Unity's part for one pass through the game on the stand-in engine. It builds
// each scene's objects as the scene would, steps the clock, touches what the player walks into, and
// prints what each step shows. Sprites are blank placeholders; saves go to the folder given as the
// argument, else to a fresh temporary one.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Program
{
    public static void Main(string[] args)
    {
        string saves = args.Length > 0 ? args[0] : Directory.CreateTempSubdirectory().FullName;
        Host.Reset(saves);
        Console.WriteLine("Saves go to " + saves);

        SceneManager.LoadScene("Main Menu");
        MainMenu menu = Make("Canvas").AddComponent<MainMenu>();
        menu.baybayin = new[] { Make("Main Menu"), Make("Level Select"), Make("Option Menu"), Make("Museum Menu") };
        LoadScene loader = Make("Loader").AddComponent<LoadScene>();
        loader.museumScript = Museum();
        Host.Step(0.02f);
        Console.WriteLine("Main Menu shows: " + Shown(menu));
        menu.lvlSelect();
        Console.WriteLine("Level Select clicked, shows: " + Shown(menu));
        loader.loadLevel("Level 1");
        Console.WriteLine("Loaded scene: " + SceneManager.GetActiveScene().name);

        GameObject player = Make("Player", "Player");
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Rigidbody2D>();
        Collider2D body = player.AddComponent<BoxCollider2D>();
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.animator = player.AddComponent<Animator>();
        movement.boxCollide = player.AddComponent<BoxCollider2D>();
        movement.button1 = UIButton("Jump Button");
        PlayerHealth health = player.AddComponent<PlayerHealth>();
        health.sprite = player.GetComponent<SpriteRenderer>();
        health.Left = UIButton("Left Button");
        health.Right = UIButton("Right Button");
        health.Jump = movement.button1;
        health.Book = UIButton("Book Button");
        health.hearts = new[] { Make("Heart 1").AddComponent<Image>(), Make("Heart 2").AddComponent<Image>(), Make("Heart 3").AddComponent<Image>() };
        health.fullHeart = new Sprite();
        health.halfHeart = new Sprite();
        health.emptyHeart = new Sprite();
        health.gameOver = Make("Game Over");
        health.gameOver.AddComponent<SpriteRenderer>();
        Timer timer = Make("Timer").AddComponent<Timer>();
        timer.timerText = Make("Time").AddComponent<Text>();
        timer.playHealth = health;
        Collider2D[] coins = { Thing("Coin 1", "Coin"), Thing("Coin 2", "Coin") };
        Collider2D spikes = Thing("Spikes", "Spikes");
        NumberQuestion puzzle = player.AddComponent<NumberQuestion>();
        puzzle.stones = new[] { "Stone 1", "Stone 6", "Stone 8", "Stone 9" }.Select(n => Thing(n, "Number Question").gameObject).ToArray();
        puzzle.numbers = new[] { Make("1"), Make("6"), Make("8"), Make("9") };
        puzzle.blockingRock = Make("Rock");
        puzzle.sign = Thing("Sign(NumberQuestion)", "Untagged").gameObject;
        puzzle.solutionText = Make("Puzzle Text").AddComponent<Text>();
        GateTriggers gate = Make("Gate").AddComponent<GateTriggers>();
        gate.victoryScreen = Make("Victory Screen");
        Collider2D gateBox = gate.gameObject.AddComponent<BoxCollider2D>();
        LevelCoins levelCoins = player.AddComponent<LevelCoins>();
        levelCoins.gateTrigger = gate;
        gate.levelCoin = levelCoins;

        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        Host.Step(0.5f);
        CrossPlatformInputManager.SetAxis("Horizontal", 0);
        Console.WriteLine("Held right for 0.5 s: velocity x " + player.GetComponent<Rigidbody2D>().velocity.x + ", at x " + player.transform.position.x.ToString("0.00"));
        Host.Touch(body, coins[0]);
        Host.Part(body, coins[0]);
        Console.WriteLine("Touched Coin 1: shown " + coins[0].gameObject.activeSelf);
        Host.Touch(body, spikes);
        Host.Step(0.1f);
        Host.Part(body, spikes);
        Console.WriteLine("Touched the spikes: health " + health.health);
        foreach (string stone in new[] { "Stone 1", "Stone 8", "Stone 9", "Stone 6" })
        {
            Collider2D collider = GameObject.Find(stone).GetComponent<Collider2D>();
            Host.Touch(body, collider);
            Host.Part(body, collider);
            Console.WriteLine("Stepped on " + stone + ": puzzle text \"" + puzzle.solutionText.text + "\"");
        }
        Host.Step(0.5f);
        Console.WriteLine("Puzzle says \"" + puzzle.solutionText.text + "\", rock shown " + puzzle.blockingRock.activeSelf + ", timer " + timer.timerText.text);
        Host.Touch(body, gateBox);
        Host.Step(0.2f);
        Console.WriteLine("Entered the gate; loaded scene: " + SceneManager.GetActiveScene().name);

        menu = Make("Canvas").AddComponent<MainMenu>();
        menu.baybayin = new[] { Make("Main Menu"), Make("Level Select"), Make("Option Menu"), Make("Museum Menu") };
        MuseumCoins museum = Museum();
        Host.Step(0.02f);
        menu.museum();
        Console.WriteLine("Museum clicked, shows: " + Shown(menu) + "; coins " + museum.coinAmount + ", button \"" + ButtonText(museum) + "\"");
        museum.unlockButton.onClick.Invoke();
        Host.Step(0.02f);
        Console.WriteLine("Unlocked \"" + museum.titleArtifact.text + "\": coins " + museum.coinAmount + ", button \"" + ButtonText(museum) + "\"");
    }

    static GameObject Make(string name, string tag = "Untagged")
    {
        return new GameObject(name) { tag = tag };
    }

    /// <summary>Something the player can touch: a sprite with a trigger box.</summary>
    static Collider2D Thing(string name, string tag)
    {
        GameObject thing = Make(name, tag);
        thing.AddComponent<SpriteRenderer>();
        return thing.AddComponent<BoxCollider2D>();
    }

    static Button UIButton(string name)
    {
        GameObject button = Make(name);
        button.AddComponent<Image>();
        return button.AddComponent<Button>();
    }

    static string Shown(MainMenu menu)
    {
        return string.Join(", ", menu.baybayin.Where(p => p.activeSelf).Select(p => p.name));
    }

    static string ButtonText(MuseumCoins museum)
    {
        return museum.unlockButton.GetComponentInChildren<Text>().text;
    }

    /// <summary>The museum panel: two artifacts, their titles, the arrows and the unlock button with its label and coin price.</summary>
    static MuseumCoins Museum()
    {
        MuseumCoins museum = Make("Museum").AddComponent<MuseumCoins>();
        museum.coinText = Make("Coin Count").AddComponent<Text>();
        museum.titleArtifact = Make("Artifact Title").AddComponent<Text>();
        museum.currentImage = Make("Artifact Image").AddComponent<Image>();
        museum.lockOutline = Make("Lock Outline");
        museum.returnButton = UIButton("Return Button");
        museum.unlockButton = UIButton("Unlock Button");
        museum.leftButton = UIButton("Left Arrow");
        museum.rightButton = UIButton("Right Arrow");
        museum.artifactText = new[] { Make("Title 1").AddComponent<Text>(), Make("Title 2").AddComponent<Text>() };
        museum.artifactText[0].text = "Artifact 1";
        museum.artifactText[1].text = "Artifact 2";
        museum.image1 = new[] { new Sprite(), new Sprite() };
        Make("Unlock Label").AddComponent<Text>().transform.parent = museum.unlockButton.transform;
        GameObject price = Make("Coin Icon");
        price.AddComponent<SpriteRenderer>();
        price.transform.parent = museum.unlockButton.transform;
        Make("Price").AddComponent<Text>().transform.parent = price.transform;
        return museum;
    }
}
