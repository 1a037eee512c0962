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
        UnityEngine.Random.InitState(7);
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    // The level after its first frames, with the spawner off unless a test wants its enemies.
    protected static void Level(bool spawning = false)
    {
        Load("level");
        Run(0.1f);
        Pickups = Find<SpawnAndPolling>().prefabs;
        GameObject.Find("Spawner").SetActive(spawning);
    }

    protected static void Run(float seconds)
    {
        Engine.Run(seconds);
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
    }

    protected static GameObject Place(GameObject prefab, Vector3 position)
    {
        return UnityEngine.Object.Instantiate(prefab, position, Quaternion.identity);
    }

    protected static GameObject Car
    {
        get { return GameObject.FindGameObjectWithTag("Player"); }
    }

    protected static GameObject[] Pickups { get; private set; }
}
