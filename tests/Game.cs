using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds a scene with the example's builders and runs the stand-in's frame loop, capturing what is printed.
public abstract class Game
{
    protected readonly StringWriter output = new StringWriter();

    protected Game()
    {
        Console.SetOut(output);
        Scenes.Add();
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    protected static void Run(float seconds)
    {
        Engine.Run(seconds);
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
    }
}
