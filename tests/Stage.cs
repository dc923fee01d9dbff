using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts an empty run whose saves go to a folder of its own, and builds its objects as
/// the scene would.
/// </summary>
public abstract class Stage : IDisposable
{
    protected readonly string saves = Directory.CreateTempSubdirectory().FullName;

    protected Stage()
    {
        Host.Reset(saves);
    }

    public void Dispose()
    {
        Directory.Delete(saves, true);
    }

    protected static GameObject Make(string name, string tag = "Untagged")
    {
        return new GameObject(name) { tag = tag };
    }

    protected static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        return Make(name, tag).AddComponent<T>();
    }

    /// <summary>Objects with a sprite renderer and a box collider, one for each name.</summary>
    protected static GameObject[] Stones(string tag, params string[] names)
    {
        return names.Select(n => Add<BoxCollider2D>(n, tag).gameObject).Select(o => { o.AddComponent<SpriteRenderer>(); return o; }).ToArray();
    }

    protected static GameObject[] Named(params string[] names)
    {
        return names.Select(n => Make(n)).ToArray();
    }

    /// <summary>The player as a level holds it, with its HUD; its first box is the body, the second the feet.</summary>
    protected static GameObject Player()
    {
        GameObject player = Make("Player", "Player");
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        PlayerMovement move = player.AddComponent<PlayerMovement>();
        move.animator = player.AddComponent<Animator>();
        move.button1 = UIButton("Jump");
        move.boxCollide = player.AddComponent<BoxCollider2D>();
        PlayerHealth health = player.AddComponent<PlayerHealth>();
        health.sprite = player.GetComponent<SpriteRenderer>();
        health.Left = UIButton("Left");
        health.Right = UIButton("Right");
        health.Jump = move.button1;
        health.Book = UIButton("Book");
        health.hearts = new[] { Add<Image>("Heart 1"), Add<Image>("Heart 2"), Add<Image>("Heart 3") };
        health.fullHeart = new Sprite();
        health.halfHeart = new Sprite();
        health.emptyHeart = new Sprite();
        health.gameOver = Add<SpriteRenderer>("Game Over").gameObject;
        return player;
    }

    protected static Button UIButton(string name)
    {
        Button button = Add<Button>(name);
        button.gameObject.AddComponent<Image>();
        return button;
    }

    /// <summary>Walks onto the object and off it again.</summary>
    protected static void Visit(Collider2D who, GameObject what)
    {
        Host.Touch(who, what.GetComponent<Collider2D>());
        Host.Part(who, what.GetComponent<Collider2D>());
    }

    protected static Color Shade(GameObject o)
    {
        return o.GetComponent<SpriteRenderer>().color;
    }
}
