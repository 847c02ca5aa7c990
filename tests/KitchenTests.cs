/*
 * Checks the kitchen scripts one scene at a time. Each fact builds only the named objects its
 * script looks up, drags items with DragTo or steps game time with PlayerLoop, then asserts what
 * shows, which sounds played, where things moved and which level loaded. Machine, Board and Drink
 * are shared setups; Machine also plays the opening steps and asserts them, so those asserts run
 * again in every fact that calls it. GameManager.Instance carries the chosen fruit, topping and
 * cream, so each fact sets it before building.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class KitchenTests : SceneTest
{
    [Fact]
    public void Drag_FollowsThePointerRaisesItsEventsAndGoesBack()
    {
        Drag drag = Add<Drag>("cup", 1, 1);
        List<string> events = new List<string>();
        drag.ActionDownEvent += () => events.Add("down");
        drag.ActionMoveEvent += () => events.Add("move");
        // Records the position at the moment Up fires, so the event must come before the cup
        // springs back to (1, 1).
        drag.ActionUpEvent += () => events.Add("up " + drag.transform.position);
        // The cup is grabbed 0.2 right of and 0.1 above its centre; moving the pointer to (3, 3)
        // keeps that offset, which puts the cup at (2.8, 2.9).
        PlayerLoop.Press(new Vector2(1.2f, 1.1f));
        PlayerLoop.Move(new Vector2(3, 3));
        AssertAt(2.8f, 2.9f, drag.transform.position);
        PlayerLoop.Release();
        Assert.Equal(new[] { "down", "move", "up (2.80, 2.90, 0.00)" }, events);
        AssertAt(1, 1, drag.transform.position);
    }

    [Fact]
    public void Fridge_TakesTheBottleIn()
    {
        MeshRenderer finger = Add<MeshRenderer>("finger"), fingeron = Add<MeshRenderer>("fingeron");
        // Both hint fingers start hidden, so the asserts show finger turning on at the start and
        // fingeron only after the bottle is in.
        finger.enabled = fingeron.enabled = false;
        Transform off = Add<AudioSource>("off", 5, 3).transform;
        GameObject bottle = Make("blue_out", -4, 0);
        bottle.AddComponent<Drag>();
        GameObject box = Make("fridge", 3, 0);
        box.AddComponent<BoxCollider>();
        box.AddComponent<fridge>();
        Store("16", "1");
        PlayerLoop.Run(0.2f);
        Assert.True(finger.enabled);
        Assert.True(Played("16"));

        // Dropping the bottle on the fridge at (3, 0) takes away its collider and its Drag
        // straight away, before any time passes.
        DragTo(bottle, new Vector2(3, 0));
        Assert.False(bottle.GetComponent<BoxCollider>().enabled);
        Assert.Null(bottle.GetComponent<Drag>());
        Assert.False(finger.enabled);
        // After the 2.1 s move the bottle sits inside at local (0.05, -0.2), scaled to 0.6665, and
        // off has moved to where it is shown.
        PlayerLoop.Run(2.1f);
        AssertAt(0.05f, -0.2f, bottle.transform.localPosition);
        Assert.Equal(0.6665, bottle.transform.localScale.x, 3);
        Assert.True(Played("1"));
        AssertAt(1.659071f, -1.09f, off.localPosition);
        Assert.True(fingeron.enabled);
    }

    // The machine's scene: its items start where the player finds them, all but the bottle locked.
    GameObject Machine()
    {
        // Every piece the machine turns on later starts hidden, so each Shows assert proves that
        // the script enabled it.
        foreach (string name in new[] { "fingerice", "finger", "buttonoff", "blue1", "blue2", "blue3", "blue4", "blue5", "milk-fell", "milkinjug",
            "bowl2", "fell-1", "fell-2", "fell-3", "1F", "ranbow_fell", "ranbow" })
        {
            Add<MeshRenderer>(name).enabled = false;
        }
        foreach (string name in new[] { "water", "watera", "waterb", "waterc", "waterd" })
        {
            Make(name);
        }
        for (int i = 1; i <= 4; i++)
        {
            Add<SpriteRenderer>("bowl_fruit" + i).enabled = false;
        }
        GameObject bottle = Make("blue_out", -4, 0);
        bottle.AddComponent<Drag>();
        bottle.AddComponent<SpriteRenderer>();
        GameObject milk = Make("milk-2", -4, 2);
        milk.AddComponent<BoxCollider>();
        milk.AddComponent<AudioSource>();
        GameObject bowl = Make("bowl", -4, -2);
        bowl.AddComponent<MeshRenderer>().enabled = false;
        bowl.AddComponent<BoxCollider>().enabled = false;
        // Toppings start locked, with colliders but no Drag; the rainbow fact expects them to
        // unlock one at a time.
        for (int i = 1; i <= 3; i++)
        {
            Add<MeshRenderer>("rainbow" + i, -7, 3).enabled = false;
            GameObject.Find("rainbow" + i).AddComponent<BoxCollider>();
        }
        GameObject jug = Make("jug", 4, 2);
        jug.tag = "Glass";
        jug.AddComponent<Drag>();
        GameObject machine = Make("machine");
        machine.AddComponent<BoxCollider>();
        machine.AddComponent<Machine_collider>();
        Store("31", "9", "8", "7", "3", "18", "11");
        PlayerLoop.Step();
        Assert.True(Shows("fingerice"));
        Assert.True(Played("31"));

        // The bottle goes first: the milk gets a Drag only after the bottle's 2.1 s pour, so these
        // drags must come in this order.
        DragTo(bottle, Vector2.zero);
        PlayerLoop.Run(2.1f);
        Assert.True(Played("9"));
        Assert.False(bottle.GetComponent<SpriteRenderer>().enabled);
        Assert.NotNull(milk.GetComponent<Drag>());
        DragTo(milk, Vector2.zero);
        Assert.False(milk.GetComponent<BoxCollider>().enabled);
        PlayerLoop.Run(6.1f);
        Assert.True(Played("8") && Played("7") && Shows("milkinjug"));
        return machine;
    }

    [Fact]
    public void Machine_PoursWaterMilkAndTheFruitBowlInTurn()
    {
        // With selected_fruit 1 and ranbowselected 0 the bowl unlocks and the toppings stay
        // locked.
        GameManager.Instance.selected_fruit = 1;
        GameManager.Instance.ranbowselected = 0;
        Machine();
        GameObject bowl = GameObject.Find("bowl");
        Assert.True(Shows("bowl") && Shows("fingerice"));
        Assert.NotNull(bowl.GetComponent<Drag>());
        Assert.Null(GameObject.Find("rainbow1").GetComponent<Drag>());

        DragTo(bowl, Vector2.zero);
        // Dropping the bowl locks the jug's collider at once; 3.1 s later the fruit sits at local
        // (-2.73, -1.15).
        Assert.False(GameObject.Find("jug").GetComponent<BoxCollider>().enabled);
        PlayerLoop.Run(3.1f);
        AssertAt(-2.73f, -1.15f, GameObject.Find("bowl_fruit1").transform.localPosition);
        Assert.True(Played("3") && Played("18"));
        Assert.False(Shows("buttonoff"));
    }

    [Fact]
    public void Machine_RainbowPathPoursTheToppingsInOrderThenTheJug()
    {
        // With selected_fruit 0 and ranbowselected 1 the bowl stays locked and the three toppings
        // unlock in turn.
        GameManager.Instance.selected_fruit = 0;
        GameManager.Instance.ranbowselected = 1;
        Machine();
        Assert.Null(GameObject.Find("bowl").GetComponent<Drag>());
        PlayerLoop.Run(1);
        for (int i = 1; i <= 3; i++)
        {
            GameObject topping = GameObject.Find("rainbow" + i);
            Assert.NotNull(topping.GetComponent<Drag>());
            // Only the current topping may be draggable; the next one must still lack a Drag until
            // this one has poured.
            Assert.True(i == 3 || GameObject.Find("rainbow" + (i + 1)).GetComponent<Drag>() == null);
            DragTo(topping, Vector2.zero);
            PlayerLoop.Run(3.1f);
            Assert.Equal(-4.8f, topping.transform.localPosition.y, 2);
        }
        Assert.True(Played("3") && Played("18"));
        // Sound 11 belongs to the jug's pour, so it must not have played yet.
        Assert.False(Played("11"));

        DragTo(GameObject.Find("jug"), Vector2.zero);
        PlayerLoop.Run(1.1f);
        Assert.True(Shows("ranbow") && Shows("1F"));
        PlayerLoop.Run(2.1f);
        Assert.True(Played("11"));
    }

    // The cutting board, "wood", with the fruit's stages, its whole sprite and its pieces.
    static GameObject Board(string fruit)
    {
        GameObject panel = Make("panel");
        panel.SetActive(false);
        GameObject wood = Make("wood", 2, 0);
        wood.AddComponent<BoxCollider>();
        Cutter_Trigger cutter = wood.AddComponent<Cutter_Trigger>();
        cutter.panel = panel;
        // Fills every public GameObject field of Cutter_Trigger except panel with a hidden object
        // named after the field, so the stage objects get wired without being listed here.
        foreach (FieldInfo stage in typeof(Cutter_Trigger).GetFields())
        {
            if (stage.FieldType == typeof(GameObject) && stage.Name != "panel")
            {
                GameObject go = Make(stage.Name, 2, 0);
                go.AddComponent<MeshRenderer>();
                go.SetActive(false);
                stage.SetValue(cutter, go);
            }
        }
        Add<SpriteRenderer>(fruit + "_out", 2, 0);
        // Six piece groups share one parent; the fact picks pieces plus selected_fruit, so fruit 1
        // uses pieces1 and fruit 6 uses pieces6.
        Transform pieces = Make("Fruitpieces", 2, 0).transform;
        for (int i = 1; i <= 6; i++)
        {
            Make("pieces" + i, 2, 0, pieces);
        }
        Add<MeshRenderer>("bowl", -2.5f, -3).enabled = false;
        Add<MeshRenderer>("bowl2", -1.5f, -3).enabled = false;
        Add<MeshRenderer>("finger");
        GameObject knife = Make("knife", -2, 2);
        knife.AddComponent<Drag>();
        knife.AddComponent<AudioSource>();
        PlayerLoop.Step();
        return knife;
    }

    /// <summary>
    /// strokes is the number of drags onto the board each fruit takes: four for apple, three for
    /// banana and peach, one for the rest.
    /// </summary>
    [Theory]
    [InlineData(1, "apple", 4)]
    [InlineData(2, "banana", 3)]
    [InlineData(3, "chocolate", 1)]
    [InlineData(4, "peach", 3)]
    [InlineData(5, "strawberry", 1)]
    [InlineData(6, "blueberry", 1)]
    public void CuttingBoard_CutsTheFruitInItsStrokesAndTheBoardTakesThePieces(int fruit, string name, int strokes)
    {
        GameManager.Instance.selected_fruit = fruit;
        Store("15", "8", "9");
        GameObject knife = Board(name);
        Transform pieces = GameObject.Find("pieces" + fruit).transform;
        for (int i = 1; i <= strokes; i++)
        {
            Assert.True(knife.GetComponent<BoxCollider>().enabled);
            DragTo(knife, new Vector2(2, 0));
            // GameObject.Find returns only active objects, so this shows that the stroke switched
            // the panel on.
            Assert.NotNull(GameObject.Find("panel"));
            Assert.False(Shows(name + "_out") || Shows("finger"));
            Assert.True(knife.GetComponent<AudioSource>().isPlaying);
        }
        // The knife's collider goes off only after the fruit's last stroke.
        Assert.False(knife.GetComponent<BoxCollider>().enabled);
        PlayerLoop.Run(1.05f);
        Assert.True(Played("15"));
        // Sounds 8 and 9 play for chocolate, fruit 3, and for no other fruit.
        Assert.Equal(fruit == 3, Played("8") && Played("9"));
        PlayerLoop.Run(2);
        GameObject wood = GameObject.Find("wood");
        // By 3.05 s the board has moved to (-2.52, -1.41), become draggable and widened its
        // collider to 3.
        AssertAt(-2.52f, -1.41f, wood.transform.position);
        Assert.NotNull(wood.GetComponent<Drag>());
        Assert.Equal(3, wood.GetComponent<BoxCollider>().size.x);
        Assert.True(Shows("bowl") && Shows("bowl2"));
        // Strawberry's pieces go into the bowl; the others ride the board.
        Assert.Same(GameObject.Find(fruit == 5 ? "bowl" : "wood").transform, pieces.parent);
        if (fruit != 5)
        {
            AssertAt(-2.52f, -1.41f, pieces.position);
        }
    }

    [Fact]
    public void CuttingBoard_ACutLeftUnfinishedDoesNotCarryIntoTheNextBoard()
    {
        GameManager.Instance.selected_fruit = 1;
        DragTo(Board("apple"), new Vector2(2, 0));
        // The scene is left one stroke into the apple and loaded anew.
        PlayerLoop.Reset();
        GameManager.Instance.selected_fruit = 5;
        GameObject knife = Board("strawberry");
        // Strawberry takes a single stroke, so the collider is off now only if the stroke count
        // restarted with the new board instead of going on from the apple's one stroke.
        DragTo(knife, new Vector2(2, 0));
        Assert.False(knife.GetComponent<BoxCollider>().enabled);
    }

    [Theory]
    [InlineData(1, "apple")]
    [InlineData(2, "banana")]
    [InlineData(3, "chocolate")]
    [InlineData(4, "peach")]
    [InlineData(5, "strawberry")]
    [InlineData(6, "blueberry")]
    public void Glass_PoursTheSelectedFlavour(int fruit, string flavour)
    {
        GameManager.Instance.selected_fruit = fruit;
        // The panel starts inactive, so finding it after the pour shows the glass switched it on.
        GameObject panel = Make("panel");
        panel.SetActive(false);
        GameObject glass = Make("glass", 2, 0);
        glass.AddComponent<BoxCollider>();
        glass.AddComponent<glass_collision>().panel = panel;
        Add<MeshRenderer>("finger");
        AudioSource sound = Add<AudioSource>("Glasses");
        ParticleSystem particles = Add<ParticleSystem>("comp_part");
        // Each flavour has its own falling object, filled object and mix object, all found by name
        // from the selected fruit.
        Add<MeshRenderer>(flavour + "_fell").enabled = false;
        Add<MeshRenderer>(flavour).enabled = false;
        Transform mix = Make(flavour + "mix", 0, -1).transform;
        GameObject jug = Make("jug", -2, 0);
        jug.AddComponent<Drag>();
        Store("11");
        PlayerLoop.Step();

        DragTo(jug, new Vector2(2, 0));
        Assert.NotNull(GameObject.Find("panel"));
        Assert.False(jug.GetComponent<BoxCollider>().enabled);
        // The pour runs in three stages about a second apart: stream and sound first, then
        // particles as the stream and sound stop, then the mix rises from y -1 to 0.07 and the jug
        // settles.
        PlayerLoop.Run(1.05f);
        Assert.True(Shows(flavour + "_fell") && Shows(flavour) && sound.isPlaying);
        PlayerLoop.Run(1);
        Assert.False(Shows(flavour + "_fell") || sound.isPlaying);
        Assert.True(particles.isPlaying);
        PlayerLoop.Run(1.05f);
        AssertAt(0, 0.07f, mix.localPosition);
        AssertAt(1.7f, -0.6f, jug.transform.localPosition);
        Assert.True(Played("11"));
    }

    [Fact]
    public void FinalScene_AddMaskPutsTheChosenSpriteOnTheDecorations()
    {
        ParticleSystem burst = Add<ParticleSystem>("task_particle_2");
        Transform decorates = Make("Decorates", 1, 1).transform;
        // The prefab gets a SpriteRenderer so that the copy has a renderer to read the chosen
        // sprite back from.
        GameObject clone = PlayerLoop.Prefab(Make("mask"));
        clone.AddComponent<SpriteRenderer>();
        FinalScene scene = Add<FinalScene>("final");
        scene.clone = clone;
        GameManager.Instance.Selected_Sprite = new Sprite();
        PlayerLoop.Step();
        // The copy should land as the first child of Decorates at the given point, scaled to 0.8,
        // with the burst playing.
        scene.AddMask(2, 3);
        Transform mask = decorates.GetChild(0);
        AssertAt(2, 3, mask.position);
        Assert.Same(GameManager.Instance.Selected_Sprite, mask.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(0.8, mask.localScale.x, 3);
        Assert.True(burst.isPlaying);
    }

    // The last scene at build index 9, with the kept pieces of the drink made earlier.
    static LastScene Drink()
    {
        // Reset(9) makes 9 the loaded level, which the home and replay fact checks before the load
        // that the button triggers.
        PlayerLoop.Reset(9);
        GameObject drink = Make("drink");
        Transform creams = Make("Creams").transform;
        for (int i = 0; i < 3; i++)
        {
            Make("cream" + i, 0, 1, creams);
        }
        // cream 1 picks cream1 out of the three; only that one is expected to move onto the drink.
        GameManager.Instance.cream = 1;
        Make("stra", 0, 2, drink.transform);
        foreach (string kept in new[] { "Creams", "stra", "Decorates", "Glasses" })
        {
            // Creams and stra already exist, while Decorates and Glasses are made here because
            // Find returns null; all four are marked to survive a level load.
            Object.DontDestroyOnLoad(GameObject.Find(kept) ?? Make(kept));
        }
        Make("juice");
        Add<AudioSource>("Taptodrink");
        LastScene last = Add<LastScene>("last");
        last.Drinking_Object = drink;
        PlayerLoop.Step();
        return last;
    }

    [Fact]
    public void LastScene_PutsTheDrinkTogetherAndSinksItWhileTapped()
    {
        LastScene last = Drink();
        Transform drink = last.Drinking_Object.transform;
        // After the first frame the chosen cream, the decorations and the juice hang under the
        // drink, and the straw has been detached.
        foreach (string part in new[] { "cream1", "Decorates", "juice" })
        {
            Assert.Same(drink, GameObject.Find(part).transform.parent);
        }
        Assert.Same(GameObject.Find("Creams").transform, GameObject.Find("cream0").transform.parent);
        Transform straw = GameObject.Find("stra").transform;
        Assert.Null(straw.parent);

        last.gameObject.SendMessage("Tap_Down");
        // Two seconds of holding sink the drink to y -2, while the straw, no longer its child,
        // stays at 2.
        PlayerLoop.Run(2);
        Assert.Equal(-2, drink.position.y, 2);
        Assert.Equal(2, straw.position.y, 2);
        Assert.True(GameObject.Find("Taptodrink").GetComponent<AudioSource>().isPlaying);
        last.gameObject.SendMessage("Tap_Up");
        // After Tap_Up the drink holds at -2 and the drinking sound stops.
        PlayerLoop.Run(1);
        Assert.Equal(-2, drink.position.y, 2);
        Assert.False(GameObject.Find("Taptodrink").GetComponent<AudioSource>().isPlaying);

        last.gameObject.SendMessage("rate");
        Assert.Equal("https://play.google.com/store/apps/details?id=com.examplestudio.milkshakemaker", PlayerLoop.openedURLs[0]);
        PlayerLoop.KeyDown(KeyCode.Escape);
        PlayerLoop.Step();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void LastScene_HomeAndReplayShowTheAdThenLeaveForTheirLevels()
    {
        foreach ((string button, int level) in new[] { ("home", 1), ("replay", 2) })
        {
            Drink().gameObject.SendMessage(button);
            Assert.Equal("ads", DMAD.Instance.lastInterstitial);
            // The ad is requested at once; the level change comes between 0.28 s and 0.32 s later.
            PlayerLoop.Run(0.28f);
            Assert.Equal(9, Application.loadedLevel);
            PlayerLoop.Run(0.04f);
            Assert.Equal(level, Application.loadedLevel);
            foreach (string kept in new[] { "Creams", "stra", "Decorates", "Glasses" })
            {
                // The kept objects must be gone after the load, even though they were marked with
                // DontDestroyOnLoad.
                Assert.Null(GameObject.Find(kept));
            }
        }
    }

    [Fact]
    public void Rotstion_SwingsBothWaysByItsValue()
    {
        Rotstion swing = Add<Rotstion>("sign");
        swing.rotationvalue = 10;
        PlayerLoop.Step();
        // The first frame tilts the sign to -10, which eulerAngles reports as 350; it reaches +10
        // after half a second and is back at 350 after another half.
        Assert.Equal(350, swing.transform.eulerAngles.z, 2);
        PlayerLoop.Run(0.5f);
        Assert.Equal(10, swing.transform.eulerAngles.z, 2);
        PlayerLoop.Run(0.5f);
        Assert.Equal(350, swing.transform.eulerAngles.z, 2);
    }
}
