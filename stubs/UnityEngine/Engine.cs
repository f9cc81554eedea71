// Stand-in for the Unity engine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public enum Space { World, Self }

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
}

// Euler angles in degrees: x pitch, y yaw, z roll.
public struct Quaternion
{
    /// <summary>
    /// Unlike Unity, which stores four components, this stub keeps Euler angles, and Lerp moves
    /// each angle the short way round: Turn(350) = Wrap(530) - 180 = -10.
    /// </summary>
    internal Vector3 euler;

    public Vector3 eulerAngles => new(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z));

    public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
    {
        var d = b.euler - a.euler;
        return new() { euler = a.euler + new Vector3(Turn(d.x), Turn(d.y), Turn(d.z)) * t };
    }

    static float Turn(float degrees) => Wrap(degrees + 180) - 180;
    static float Wrap(float degrees) => (degrees % 360 + 360) % 360;
}

public static class Mathf
{
    public const float PI = MathF.PI;
    public static float Sin(float f) => MathF.Sin(f);
    public static float Abs(float f) => MathF.Abs(f);
    public static float Max(float a, float b) => MathF.Max(a, b);
}

public static class Random
{
    static System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal Component CopyTo(GameObject owner)
    {
        var copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        return copy;
    }
}

public class MonoBehaviour : Component
{
}

public class GameObject
{
    public string name;
    public Transform transform = new();
    public bool activeSelf = true;
    List<Component> components = new();

    public GameObject(string name = "New Game Object")
    {
        this.name = name;
        SceneManager.objects.Add(this);
    }

    public GameObject gameObject => this;
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject Instantiate(GameObject original)
    {
        // The clone gets a new Transform at the origin, unlike Unity, which copies the original's
        // position and rotation.
        var copy = new GameObject(original.name + "(Clone)");
        copy.components = original.components.Select(c => c.CopyTo(copy)).ToList();
        return copy;
    }

    // On active objects only.
    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
    public static T[] FindObjectsOfType<T>() => SceneManager.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
}

public class Transform
{
    Transform parent;
    Vector3 local;
    public Quaternion rotation;

    Vector3 origin => parent?.position ?? default;
    public Vector3 position { get => origin + local; set => local = value - origin; }

    // Keeps its world position, then moves with its parent.
    public void SetParent(Transform p) => (parent, position) = (p, position);
    /// <summary>
    /// Translate and Rotate ignore relativeTo and work in world axes, unlike Unity, whose default
    /// is Space.Self; Rotate just adds to the Euler angles.
    /// </summary>
    public void Translate(Vector3 v, Space relativeTo) => position += v;
    public void Rotate(Vector3 axis, float angle, Space relativeTo) => rotation.euler += axis * angle;

    public void LookAt(Vector3 point, Vector3 up = default)
    {
        var d = point - position;
        rotation.euler = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), MathF.Atan2(d.x, d.z), 0) * (180 / MathF.PI);
    }

    // About the world's up only.
    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
        var d = position - point;
        float r = angle * MathF.PI / 180, cos = MathF.Cos(r), sin = MathF.Sin(r);
        position = point + new Vector3(d.x * cos + d.z * sin, d.y, d.z * cos - d.x * sin);
        rotation.euler.y += angle;
    }
}

public class Camera : Component
{
    /// <summary>
    /// Gives the first active Camera, unlike Unity, which looks for the camera tagged MainCamera.
    /// </summary>
    public static Camera main => GameObject.FindObjectOfType<Camera>();
}

public class Renderer : Component
{
    public bool enabled = true;
}

public class ParticleSystem : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public class AudioSource : Component
{
    public bool isPlaying;
    public void Play() => isPlaying = true;
}

public class CanvasGroup : Component
{
    public float alpha = 1;
}

public class Collision
{
    public GameObject gameObject;
}

public static class Screen
{
    public static int width, height;
    public static void SetResolution(int w, int h, bool fullscreen) => (width, height) = (w, h);
}

public static class Time
{
    public static float deltaTime;
}

public static class Input
{
    internal static string key;
    public static bool GetKeyDown(string name) => name == key;
}

public static class Application
{
    public static void LoadLevel(string name) => SceneManager.LoadScene(name);
}
