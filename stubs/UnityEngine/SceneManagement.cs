// Stand-in for the Unity engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // All but LoadScene is for the host, not Unity's API.
    public static Action<string> build;
    public static List<GameObject> objects = new();
    static string next;

    // Once the frame is over.
    public static void LoadScene(string name) => next = name;

    public static void Load(string name)
    {
        objects.Clear();
        next = null;
        build(name);
        Call("Awake");
        Call("Start");
    }

    public static void Frame(float deltaTime, string key)
    {
        Time.deltaTime = deltaTime;
        Input.key = key;
        Call("Update");
        if (next != null) Load(next);
    }

    static void Call(string method)
    {
        foreach (var b in GameObject.FindObjectsOfType<MonoBehaviour>()) b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, null);
    }
}
