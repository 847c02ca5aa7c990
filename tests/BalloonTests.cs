/*
 * Drives the balloon scene through SceneTest's helpers. Game builds every named object the scene
 * looks up, gives it one gift prefab and one empty prefab, and steps one frame. The facts then
 * advance game time with PlayerLoop and check the intro, the spawn timer, taps on balloons, the
 * score, the final panel, Escape and the menu buttons. Children snapshots a transform's children
 * in order, so the sequence asserts compare which balloons are left.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BalloonTests : SceneTest
{
    /// <summary>
    /// Eight half-balloon names come first, then gift8 to gift17 from Range(8, 10), so each gift
    /// sits at the index its name gives: gift8 at spriteId 8, gift17 at 17.
    /// </summary>
    readonly tk2dSpriteCollectionData sprites = new tk2dSpriteCollectionData
    {
        spriteDefinitions = new[] { "red_u", "purple_u", "pink_u", "green_u", "red_b", "purple_b", "pink_b", "green_b" }
            .Concat(Enumerable.Range(8, 10).Select(i => "gift" + i))
            .Select(name => new tk2dSpriteDefinition { name = name }).ToArray()
    };

    // A balloon prefab: upper half, lower half and gift sprite, tagged "balloon" when it holds a gift.
    GameObject Balloon(string tag)
    {
        GameObject balloon = Make("balloon");
        balloon.tag = tag;
        balloon.AddComponent<Collider2D>();
        balloon.AddComponent<DestroyBallon>();
        // The order matters: the fact reads GetChild(2) as the gift sprite. Every part shares the
        // one collection, so SetSprite can find any name.
        for (int i = 0; i < 3; i++)
        {
            Make("part", 0, 0, balloon.transform).AddComponent<tk2dSprite>().Collection = sprites;
        }
        return PlayerLoop.Prefab(balloon);
    }

    SceneFive Game()
    {
        Make("D_intro", 0, 8);
        Make("Paused_Menu", -8, 0);
        Add<tk2dTextMesh>("score", 6, 4);
        Add<tk2dTextMesh>("time", -6, 4);
        // D_final starts at y 10 with five children; the facts wait for it to reach y 0 and for
        // child 4 to shrink.
        Transform final = Make("D_final", 0, 10).transform;
        for (int i = 0; i < 5; i++)
        {
            Make("part", 0, 10, final);
        }
        Make("parent");
        Add<ParticleSystem>("balloonParticle");
        Add<AudioSource>("s_pop");
        Add<tk2dSprite>("gift_new", 0, 6).Collection = sprites;
        SceneFive game = Add<SceneFive>("game");
        game.Balloons = new[] { Balloon("balloon"), Balloon("empty") };
        PlayerLoop.Step();
        return game;
    }

    static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<tk2dTextMesh>().text;
    }

    [Fact]
    public void BalloonGame_SpawnsOneBalloonASecondAndATapPopsOnlyTheBalloonItHits()
    {
        // A fixed seed makes the spawn order repeat, so the loop below ends after the same number
        // of passes every run.
        UnityEngine.Random.InitState(3);
        SceneFive game = Game();
        PlayerLoop.Run(1.1f);
        AssertAt(0, 0, GameObject.Find("D_intro").transform.position);
        // By 4.6 s the intro has shrunk to nothing and the menu has slid in, but no balloon is up
        // yet; the first arrives by 5.1 s, with the timer at 59.
        PlayerLoop.Run(3.5f);
        Assert.Equal(0, GameObject.Find("D_intro").transform.localScale.x, 2);
        Assert.Equal(-4.2f, GameObject.Find("Paused_Menu").transform.position.x, 2);
        Transform parent = GameObject.Find("parent").transform;
        Assert.Equal(0, parent.childCount);
        PlayerLoop.Run(0.5f);
        Assert.Equal(1, parent.childCount);
        Assert.Equal("59", Text("time"));
        PlayerLoop.Run(1);
        Assert.Equal(2, parent.childCount);
        // Adds one second per pass until at least three gift balloons and one empty balloon are
        // up; nothing pops them meanwhile, so the timer reads 60 less the count.
        while (parent.Children().Count(b => b.tag == "balloon") < 3 || parent.Children().All(b => b.tag != "empty"))
        {
            PlayerLoop.Run(1);
        }
        Transform[] balloons = parent.Children();
        Assert.Equal((60 - balloons.Length).ToString(), Text("time"));
        // Laid out side by side, as they float up.
        for (int i = 0; i < balloons.Length; i++)
        {
            // i = 0 goes to x -7, i = 1 to -5.5, and so on, so each press point lands on one
            // balloon.
            balloons[i].position = new Vector2(i * 1.5f - 7, 0);
        }
        Transform[] gifts = balloons.Where(b => b.tag == "balloon").ToArray();
        string gift = gifts[0].GetChild(2).GetComponent<tk2dSprite>().CurrentSprite.name;
        Assert.StartsWith("gift", gift);

        // A gift pop removes that balloon, makes the score read 1/25 and sends a gift_new clone,
        // showing the same gift, to the score text at (6, 4), where it has shrunk to 0 within half
        // a second.
        PlayerLoop.Press(gifts[0].position);
        PlayerLoop.Release();
        Assert.Equal(balloons.Except(gifts.Take(1)), parent.Children());
        Assert.Equal(1, game.ScoreCounter);
        Assert.Equal("1/25", Text("score"));
        Transform flying = GameObject.Find("gift_new(Clone)").transform;
        Assert.Equal(gift, flying.GetComponent<tk2dSprite>().CurrentSprite.name);
        PlayerLoop.Run(0.5f);
        AssertAt(6, 4, flying.position);
        Assert.Equal(0, flying.localScale.x, 2);

        Transform empty = balloons.First(b => b.tag == "empty");
        PlayerLoop.Press(empty.position);
        PlayerLoop.Release();
        Assert.Equal(balloons.Except(new[] { gifts[0], empty }), parent.Children());
        Assert.Equal(1, game.ScoreCounter);

        // Set straight to 24 so that one more gift reaches the target of 25.
        game.ScoreCounter = 24;
        PlayerLoop.Press(gifts[1].position);
        PlayerLoop.Release();
        Assert.Equal(25, game.ScoreCounter);
        int left = parent.childCount;
        // At 25 the panel comes in, and no balloon spawns after it.
        PlayerLoop.Run(6);
        Assert.Equal(left, parent.childCount);
        Assert.Equal(0, GameObject.Find("D_final").transform.position.y, 1);
        Assert.Equal(-6, GameObject.Find("Paused_Menu").transform.position.x, 2);
    }

    [Fact]
    public void BalloonGame_TheFinalPanelComesWhenTimeRunsOutShortOf25()
    {
        Game();
        // The timer read 59 at 5.1 s; 58.8 s later it reads 1, one step a second, and the panel is
        // still waiting at y 10.
        PlayerLoop.Run(63.9f);
        Assert.Equal("1", Text("time"));
        Assert.Equal(10, GameObject.Find("D_final").transform.position.y, 2);
        PlayerLoop.Run(6);
        Assert.Equal("0", Text("time"));
        Assert.Equal(60, GameObject.Find("parent").transform.childCount);
        Assert.Equal(0, GameObject.Find("D_final").transform.position.y, 1);
        Assert.Equal(0, GameObject.Find("D_final").transform.GetChild(4).localScale.x, 2);
    }

    [Fact]
    public void BalloonGame_EscapeLeavesForLevel1WhenPressedNotWhileHeldIn()
    {
        // Escape is already held before the scene exists, so the scene must not treat it as a
        // press; only a fresh press after release loads level 1.
        PlayerLoop.KeyDown(KeyCode.Escape);
        PlayerLoop.Step();
        Game();
        Assert.Equal(0, Application.loadedLevel);
        PlayerLoop.KeyUp(KeyCode.Escape);
        PlayerLoop.KeyDown(KeyCode.Escape);
        PlayerLoop.Step();
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void BalloonGame_ButtonsLeaveOrOpenLinks()
    {
        foreach ((string button, int level) in new[] { ("home", 0), ("next", 1), ("restart", 5) })
        {
            PlayerLoop.Reset(5);
            Make("left behind");
            SceneFive buttons = Add<SceneFive>("buttons");
            // Disabled so that its Update does not run; SendMessage still calls the button method.
            buttons.enabled = false;
            buttons.gameObject.SendMessage(button);
            PlayerLoop.Step();
            Assert.Equal(level, Application.loadedLevel);
            Assert.Null(GameObject.Find("left behind"));
        }
        GameObject menu = Add<SceneFive>("buttons").gameObject;
        menu.GetComponent<SceneFive>().enabled = false;
        menu.SendMessage("rate");
        menu.SendMessage("more");
        Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.examplestudio.santagift", "https://play.google.com/store/apps/developer?id=Example+Studio" }, PlayerLoop.openedURLs);
    }
}

static class TransformChildren
{
    /// <summary>
    /// Copies the children in index order into a new array, so a snapshot taken earlier keeps its
    /// balloons after later pops.
    /// </summary>
    public static Transform[] Children(this Transform parent)
    {
        return Enumerable.Range(0, parent.childCount).Select(parent.GetChild).ToArray();
    }
}
