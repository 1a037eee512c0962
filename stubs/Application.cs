// Stand-in for the Unity engine: scenes built by the host, PlayerPrefs kept in memory for the run,
// Resources added by the host, and Application.OpenURL printing the address.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // Loads at the end of the frame.
        public static void LoadScene(string name)
        {
            Engine.pendingScene = scenes[name];
        }
    }
}

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            ints.TryGetValue(key, out int value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Debug.Log("Opening " + url);
        }
    }

    public static class Resources
    {
        static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Add(string path, Object asset)
        {
            assets[path] = asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            Object asset = assets[path];
            return asset as T ?? (asset as GameObject)?.GetComponent<T>();
        }
    }
}
