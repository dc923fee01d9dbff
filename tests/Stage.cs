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
