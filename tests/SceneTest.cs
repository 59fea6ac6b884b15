using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the scenes as the player builds them, with preferences in memory and the printed lines kept.
public abstract class SceneTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter printed = new StringWriter();

    protected SceneTest()
    {
        Host.Reset(null);
        Scenes.Register();
        Console.SetOut(printed);
    }

    protected static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Host.Frame();
    }

    // A tap at a point of the scripts' 320 by 480 layout, which the screen shows twice as large.
    protected static void Tap(float x, float y)
    {
        Host.Click(x * 2 + 1, y * 2 + 1);
        Host.Frame();
    }

    protected static T Script<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static Vector3 At(string name)
    {
        return GameObject.Find(name).transform.position;
    }

    protected static int Scene()
    {
        return GameObject.Find("menu") ? 0 : GameObject.Find("bikemen") ? 1 : GameObject.Find("garage") ? 2 : GameObject.Find("gameover") ? 3 : 4;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.Empty(Host.errors);
    }
}
