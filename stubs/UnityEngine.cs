// Stands in for the Unity engine, which is not rebuilt here: only the members that src/ calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static System.MathF;

namespace UnityEngine;

public class Object
{
    bool destroyed;

    public static implicit operator bool(Object o) => o is not null && !o.destroyed;

    public static void Destroy(Object o)
    {
        // Destroy takes effect at once here, so the object tests false straight away; Unity delays
        // destruction until after the current Update loop.
        o.destroyed = true;
        if (o is GameObject g && GameObject.Scene.Remove(g))
            g.components.ForEach(Destroy);
    }

    public static T[] FindObjectsOfType<T>() where T : Object =>
        GameObject.Scene.SelectMany(g => g.components).OfType<T>().ToArray();
}

public class GameObject : Object
{
    public static List<GameObject> Scene = new();
    internal List<Component> components = new();
    public Transform transform = new();

    public GameObject() => Scene.Add(this);

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.timeSinceLevelLoad += deltaTime;
        var all = FindObjectsOfType<MonoBehaviour>();
        foreach (var b in all.Where(b => !b.started))
        {
            b.started = true;
            b.Call("Start");
        }
        foreach (var b in all) if (b) b.Call("Update");
        foreach (var b in all) if (b) b.Resume();
        foreach (var b in all) if (b) b.Call("OnGUI");
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;
    List<(IEnumerator routine, float due)> routines = new();

    internal void Call(string name)
    {
        var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (var t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            if (t.GetMethod(name, flags) is MethodInfo m)
            {
                m.Invoke(this, null);
                return;
            }
    }

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            routines.Add((routine, Time.timeSinceLevelLoad + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    internal void Resume()
    {
        var due = routines.FindAll(r => r.due <= Time.timeSinceLevelLoad);
        routines.RemoveAll(due.Contains);
        foreach (var r in due) if (this) StartCoroutine(r.routine);
    }
}

public record WaitForSeconds(float seconds);

public class Collider : Component
{
    public bool isTrigger;
}

public class GUIText : Component
{
    public string text;
}

public record struct Rect(float x, float y, float width, float height);

public class GUIStyle { }

public static class GUI
{
    public static string lastLabel;

    /// <summary>
    /// Only records the text; position and style are ignored and nothing is drawn, unlike Unity.
    /// </summary>
    public static void Label(Rect position, string text, GUIStyle style) => lastLabel = text;
}

public static class Time
{
    public static float deltaTime, timeSinceLevelLoad;
}

public static class Random
{
    static System.Random random = new();

    public static float value => (float)random.NextDouble();

    public static float Range(float min, float max) => min + (max - min) * value;
}

public static class SystemInfo
{
    /// <summary>
    /// Settable here, unlike Unity, where these are read-only properties.
    /// </summary>
    public static int graphicsShaderLevel, graphicsPixelFillrate, graphicsMemorySize;
    public static int processorCount => System.Environment.ProcessorCount;
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * System.Math.Clamp(t, 0, 1);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);

    public static float Distance(Vector3 a, Vector3 b)
    {
        var d = a + b * -1;
        return Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }

    public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

// Holds the Euler angles alone, in degrees.
public record struct Quaternion(Vector3 eulerAngles)
{
    public static Quaternion Euler(Vector3 euler) => new(euler);
}

public class Transform
{
    public Vector3 position;
    public Quaternion rotation;

    public Vector3 forward
    {
        get
        {
            float pitch = rotation.eulerAngles.x * PI / 180, yaw = rotation.eulerAngles.y * PI / 180;
            return new(Sin(yaw) * Cos(pitch), -Sin(pitch), Cos(yaw) * Cos(pitch));
        }
    }

    public void LookAt(Transform target)
    {
        var d = target.position + position * -1;
        rotation = new(new(-Atan2(d.y, Sqrt(d.x * d.x + d.z * d.z)) * 180 / PI, Atan2(d.x, d.z) * 180 / PI, 0));
    }
}
