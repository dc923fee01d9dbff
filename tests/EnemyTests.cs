using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>J17–J19: the wisps, the spirit and their fireballs.</summary>
public class EnemyTests : Stage
{
    /// <summary>An enemy with the eight fireball prefabs, which lie inactive as assets do.</summary>
    static EnemyBehaviours Enemy(string name, float horizontalMove, float verticalMove)
    {
        EnemyBehaviours enemy = Stones("Enemy", name)[0].AddComponent<EnemyBehaviours>();
        enemy.horizontalMove = horizontalMove;
        enemy.verticalMove = verticalMove;
        GameObject[] shots = Stones("Ghost Fireball", Enumerable.Repeat("Fireball", 8).ToArray());
        foreach (GameObject shot in shots)
        {
            shot.AddComponent<Projectiles>();
            shot.SetActive(false);
        }
        enemy.left = shots[0];
        enemy.right = shots[1];
        enemy.up = shots[2];
        enemy.down = shots[3];
        enemy.upLeft = shots[4];
        enemy.upRight = shots[5];
        enemy.downLeft = shots[6];
        enemy.downRight = shots[7];
        return enemy;
    }

    /// <summary>The directions of the fireballs just fired, which stand where the enemy is.</summary>
    static string Shots(EnemyBehaviours enemy)
    {
        return string.Join(",", GameObject.FindGameObjectsWithTag("Ghost Fireball")
            .Where(s => System.Math.Abs(s.transform.position.x - enemy.transform.position.x) < 0.05f && System.Math.Abs(s.transform.position.y - enemy.transform.position.y) < 0.05f)
            .Select(s => s.name.Substring(9)).OrderBy(n => n));
    }

    [Fact]
    public void WispsFireTheirPatternsAndMoveTurningAtPlatforms()
    {
        EnemyBehaviours blue = Enemy("Blue Wisp", 1, 0);
        Host.Step(0.02f);
        Assert.Equal("Down,Left,Right,Up", Shots(blue));
        Host.Step(1.98f);
        Assert.Equal(-2, blue.transform.position.x, 3);
        Assert.Equal("Down Left,Down Right,Up Left,Up Right", Shots(blue));
        Host.Touch(blue.GetComponent<Collider2D>(), Add<BoxCollider2D>("Wall", "Platform"));
        Host.Step(1);
        Assert.Equal(-1, blue.transform.position.x, 3);
        Assert.True(blue.GetComponent<SpriteRenderer>().flipX);

        SceneManager.LoadScene("Level 2");
        EnemyBehaviours gray = Enemy("Gray Wisp", 0, 0);
        Host.Step(0.02f);
        Assert.Equal("Left,Right", Shots(gray));
        Host.Step(0.68f);
        Assert.Equal("Down Right,Up Left", Shots(gray));

        SceneManager.LoadScene("Level 3");
        EnemyBehaviours red = Enemy("Red Wisp", 1, 1);
        Host.Step(0.02f);
        Assert.Equal("Down,Down Left,Left,Up,Up Left", Shots(red));
        Host.Touch(red.GetComponent<Collider2D>(), Add<BoxCollider2D>("Wall", "Platform"));
        Host.Step(1.98f);
        Assert.Equal(2, red.transform.position.x, 3);
        Assert.Equal(2, red.transform.position.y, 3);
        Assert.Equal("Down,Down Right,Right,Up,Up Right", Shots(red));
        Assert.True(red.GetComponent<SpriteRenderer>().flipX);
        Host.Step(2);
        Assert.Equal(4, red.transform.position.x, 3);
        Assert.Equal(0, red.transform.position.y, 3);
        Assert.Equal("Down,Down Left,Left,Up,Up Left", Shots(red));
        Host.Step(2);
        Assert.Equal(2, red.transform.position.x, 3);
        Assert.Equal(-2, red.transform.position.y, 3);
    }

    [Fact]
    public void SpiritWarpsBesideThePlayerFiresReturnsFiresAndWaits()
    {
        EnemyBehaviours spirit = Enemy("Spirit", 0, 0);
        Collider2D player = Add<BoxCollider2D>("Player", "Player");
        player.transform.position = new Vector3(10, 2, 0);
        Host.Touch(spirit.GetComponent<Collider2D>(), player);
        Host.Step(0.02f);
        Vector3 warp = spirit.transform.position;
        Assert.Equal(3, System.Math.Max(System.Math.Abs(warp.x - 10), System.Math.Abs(warp.y - 2)));
        Host.Step(1.98f);
        Assert.Equal("", Shots(spirit));
        Host.Step(0.02f);
        Assert.Equal(8, Shots(spirit).Split(',').Distinct().Count());
        Host.Step(2);
        Assert.Equal(0, spirit.transform.position.x);
        Assert.Equal(0, spirit.transform.position.y);
        Assert.Equal(8, Shots(spirit).Split(',').Distinct().Count());
        Host.Step(1);
        Assert.Equal(0, spirit.transform.position.x);
        Host.Step(0.02f);
        Assert.Equal(3, System.Math.Max(System.Math.Abs(spirit.transform.position.x - 10), System.Math.Abs(spirit.transform.position.y - 2)));
    }

    [Fact]
    public void FireballFliesByItsNameExpiresAndHurtsThePlayer()
    {
        GameObject shot = Stones("Ghost Fireball", "Fireball Up Right")[0];
        shot.AddComponent<Projectiles>();
        GameObject player = Player();
        Host.Step(1);
        Assert.Equal(5, shot.transform.position.x, 3);
        Assert.Equal(5, shot.transform.position.y, 3);
        Host.Step(0.98f);
        Assert.NotNull(GameObject.Find("Fireball Up Right"));
        Host.Step(0.02f);
        Assert.Null(GameObject.Find("Fireball Up Right"));

        GameObject hit = Stones("Ghost Fireball", "Fireball Left")[0];
        hit.AddComponent<Projectiles>();
        Host.Step(0.02f);
        Host.Touch(player.GetComponent<Collider2D>(), hit.GetComponent<Collider2D>());
        Assert.Equal(0, Shade(hit).a);
        Host.Step(0.02f);
        Assert.Equal(2.5f, player.GetComponent<PlayerHealth>().health);
        Host.Step(0.46f);
        Assert.NotNull(GameObject.Find("Fireball Left"));
        Host.Step(0.02f);
        Assert.Null(GameObject.Find("Fireball Left"));
    }
}
