using System;
using System.Reflection;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for the cutting board's scene. It builds the scene from blank
/// placeholders, takes the player's fruit (1 to 6, default 2) and cuts it with the knife.
/// </summary>
public static class Program
{
    static readonly string[] fruits = { "apple", "banana", "chocolate", "peach", "strawberry", "blueberry" };

    static GameObject Make(string name, float x, float y, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector2(x, y);
        return go;
    }

    public static void Main(string[] args)
    {
        PlayerLoop.Reset();
        GameManager.Instance.selected_fruit = args.Length > 0 ? int.Parse(args[0]) : 2;
        Console.WriteLine("Fruit " + GameManager.Instance.selected_fruit);

        // The board with its trigger and Cutter_Trigger, and the stages each fruit is cut through.
        GameObject panel = Make("panel", 0, 4);
        panel.SetActive(false);
        GameObject wood = Make("wood", 2, 0);
        wood.AddComponent<BoxCollider>();
        Cutter_Trigger cutter = wood.AddComponent<Cutter_Trigger>();
        cutter.panel = panel;
        foreach (FieldInfo field in typeof(Cutter_Trigger).GetFields())
        {
            if (field.FieldType == typeof(GameObject) && field.Name != "panel")
            {
                GameObject stage = Make(field.Name, 2, 0);
                stage.AddComponent<MeshRenderer>();
                stage.SetActive(false);
                field.SetValue(cutter, stage);
            }
        }
        Transform pieces = Make("Fruitpieces", 2, 0).transform;
        foreach (string fruit in fruits)
        {
            Make(fruit + "_out", 2, 0).AddComponent<SpriteRenderer>();
            Make(fruit + " pieces", 2, 0, pieces);
        }
        Make("bowl", -2.5f, -3).AddComponent<MeshRenderer>().enabled = false;
        Make("bowl2", -1.5f, -3).AddComponent<MeshRenderer>().enabled = false;
        Make("finger", 0, 1).AddComponent<MeshRenderer>();
        GameObject knife = Make("knife", -2, 2);
        knife.AddComponent<Drag>();
        knife.AddComponent<AudioSource>();
        // The scene's stored tween "15" takes the knife away once the cut is done.
        knife.transform.DOMoveX(-8, 0.5f).SetId("15").Pause();
        PlayerLoop.Step();

        // Stroke after stroke, as many as the longest cut takes, until the knife is locked.
        for (int stroke = 1; stroke <= 4 && knife.GetComponent<BoxCollider>().enabled; stroke++)
        {
            Console.WriteLine("Stroke " + stroke);
            PlayerLoop.Press(knife.transform.position);
            PlayerLoop.Move(wood.transform.position);
            PlayerLoop.Release();
        }
        PlayerLoop.Run(3);

        Console.WriteLine();
        foreach (FieldInfo field in typeof(Cutter_Trigger).GetFields())
        {
            GameObject stage = field.GetValue(cutter) as GameObject;
            if (stage != null && field.Name != "panel" && GameObject.Find(stage.name) != null && stage.GetComponent<MeshRenderer>().enabled)
            {
                Console.WriteLine("Shows " + stage.name);
            }
        }
        foreach (string fruit in fruits)
        {
            if (!GameObject.Find(fruit + "_out").GetComponent<SpriteRenderer>().enabled)
            {
                Console.WriteLine("Whole " + fruit + " hidden");
            }
        }
        Console.WriteLine("Knife locked: " + !knife.GetComponent<BoxCollider>().enabled);
        Console.WriteLine("Board at " + wood.transform.position + ", draggable: " + (wood.GetComponent<Drag>() != null));
        foreach (string fruit in fruits)
        {
            Transform cut = GameObject.Find(fruit + " pieces").transform;
            if (cut.parent != pieces)
            {
                Console.WriteLine(cut.name + " in " + cut.parent.name + " at " + cut.position);
            }
        }
    }
}
