// Stand-in for the Unity engine.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 right = new(1, 0), left = new(-1, 0);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator /(Vector2 a, float d) => new(a.x / d, a.y / d);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up = new(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion { public static Quaternion identity; }

public enum ForceMode2D { Impulse }

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = (GameObject)original.MemberwiseClone();
        var parts = original.components.ToDictionary(c => (Object)c, c => c.MemberwiseClone());
        parts[original] = copy;
        copy.components = original.components.Select(c => (Component)parts[c]).ToList();
        foreach (var c in copy.components)
            foreach (var field in c.GetType().GetFields())
                if (field.GetValue(c) is Object o && parts.TryGetValue(o, out var own))
                    field.SetValue(c, own);
        copy.transform.position = position;
        Engine.Scene.Add(copy);
        return copy;
    }

    /// <summary>
    /// Removes at once; Unity destroys only after the current Update loop.
    /// </summary>
    public static void Destroy(GameObject obj) => Engine.Scene.Remove(obj);

    /// <summary>
    /// Inactive objects are included; Unity's FindObjectsOfType skips them by default.
    /// </summary>
    public static T[] FindObjectsOfType<T>() => Engine.Scene.SelectMany(g => g.components.OfType<T>()).ToArray();
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf = true;
    internal List<Component> components = new();

    public GameObject() => AddComponent<Transform>();
    public Transform transform => GetComponent<Transform>();
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    /// <summary>
    /// A missing receiver is silently ignored; Unity's default SendMessage logs an error.
    /// </summary>
    public void SendMessage(string methodName, object value)
    {
        foreach (var b in components.OfType<MonoBehaviour>())
            b.Call(methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;

    internal void Call(string methodName, params object[] args) =>
        GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class Transform : Component { public Vector3 position, localScale = new(1, 1, 1); }

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public Vector2 position => transform.position;
    /// <summary>
    /// Velocity never moves the body here, since no physics step runs, unlike Unity.
    /// </summary>
    public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
}

public class Collider2D : Component { }

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    public bool isPlaying;
    public void Play() => isPlaying = true;
}

public static class Input
{
    public static bool GetButtonDown(string buttonName) => Engine.button == buttonName;
}

public static class Time { public static float deltaTime, timeScale = 1; }

public static class PlayerPrefs
{
    static Dictionary<string, int> ints = new();
    public static void SetInt(string key, int value) => ints[key] = value;
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
}

public static class Engine
{
    public static List<GameObject> Scene = new();
    public static string button;

    /// <summary>
    /// Calls Start and Update on every behaviour, active or not; Unity skips inactive objects, and
    /// no FixedUpdate or LateUpdate runs here.
    /// </summary>
    public static void Frame(float seconds)
    {
        Time.deltaTime = seconds * Time.timeScale;
        var behaviours = Object.FindObjectsOfType<MonoBehaviour>();
        foreach (var b in behaviours.Where(b => !b.started))
        {
            b.started = true;
            b.Call("Start");
        }
        foreach (var b in behaviours)
            b.Call("Update");
        button = null;
    }
}
