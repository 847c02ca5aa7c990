using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scene anew from blank placeholder objects, named as the scripts look
/// them up, and plays it through the stand-in's player loop.
/// </summary>
public abstract class SceneTest
{
    readonly Dictionary<string, Transform> stored = new Dictionary<string, Transform>();

    protected SceneTest()
    {
        PlayerLoop.Reset();
    }

    protected static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector2(x, y);
        return go;
    }

    protected static T Add<T>(string name, float x = 0, float y = 0) where T : Component
    {
        return Make(name, x, y).AddComponent<T>();
    }

    protected static bool Shows(string name)
    {
        return GameObject.Find(name).GetComponent<Renderer>().enabled;
    }

    /// <summary>The scene's stored DOTween tweens: each waits, paused, to be played by its id.</summary>
    protected void Store(params string[] ids)
    {
        foreach (string id in ids)
        {
            stored[id] = new GameObject("tween " + id).transform;
            stored[id].DOMoveX(1, 0.01f).SetId(id).Pause();
        }
    }

    protected bool Played(string id)
    {
        return stored[id].position.x == 1;
    }

    /// <summary>Presses on the object, drags it to the point and lets go.</summary>
    protected static void DragTo(GameObject go, Vector2 point)
    {
        PlayerLoop.Press(go.transform.position);
        PlayerLoop.Move(point);
        PlayerLoop.Release();
    }

    protected static void AssertAt(float x, float y, Vector3 position)
    {
        Assert.Equal(x, position.x, 2);
        Assert.Equal(y, position.y, 2);
    }
}
