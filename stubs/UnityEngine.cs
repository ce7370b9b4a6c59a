// Stand-in for the Unity engine: the members that src/ and the start call, and a frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a = 1f) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
    /// <summary>
    /// Unity clamps t to [0, 1]; this stub does not clamp, so a t outside that range extrapolates.
    /// </summary>
    public static Color Lerp(Color a, Color b, float t) =>
        new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
    public override string ToString() => $"({r:F2}, {g:F2}, {b:F2})";
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        Vector3 d = new Vector3(target.x - current.x, target.y - current.y, target.z - current.z);
        float k = maxDistanceDelta / MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        return !(k < 1f) ? target : new Vector3(current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
    }
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    /// <summary>
    /// This float overload never returns max, while Unity's float Range includes max.
    /// </summary>
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Object
{
    public static GameObject Instantiate(GameObject original)
    {
        GameObject copy = new GameObject { tag = original.tag };
        copy.transform.position = original.transform.position;
        foreach (Component c in original.components)
        {
            // Components are copied field by field, and started is copied with them. A clone of a
            // script that has already started never runs Start here, unlike Unity, where every new
            // instance runs Start.
            Component clone = (Component)c.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        Scene.objects.Add(copy);
        return copy;
    }

    public static void Destroy(GameObject obj, float t) => obj.destroyAt = Scene.time + t;
}

public class Transform
{
    public Vector3 position;
}

public class GameObject : Object
{
    public string tag;
    public readonly Transform transform = new();
    internal readonly List<Component> components = new();
    internal float destroyAt = float.MaxValue;

    public T AddComponent<T>() where T : Component, new()
    {
        T c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// A tag that is not defined gives null here, whereas Unity throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => Scene.objects.Find(o => o.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Collider : Component
{
}

public class BoxCollider : Collider
{
    public Vector3 size;
}

public class SpriteRenderer : Component
{
    public Color color;
}

public class MonoBehaviour : Component
{
    internal bool started;
    internal List<(IEnumerator, float at)> routines;
    internal IEnumerable<Collider> inside = new Collider[0];

    // Runs the routine up to its next yield; it goes on once the game time reaches the wait.
    public void StartCoroutine(IEnumerator routine)
    {
        // Only WaitForSeconds yields work here. Any other yielded value, null included, fails the
        // cast, while Unity waits one frame on null.
        if (routine.MoveNext())
        {
            (routines ??= new()).Add((routine, Scene.time + ((WaitForSeconds)routine.Current).seconds));
        }
    }
}

public static class Scene
{
    public static readonly List<GameObject> objects = new();
    public static int frame;
    public static float time => frame / 60f;

    private static MethodInfo Method(MonoBehaviour mb, string name) =>
        mb.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

    // One frame of 1/60 s: Start once, Update, the coroutines due, triggers, then Destroy.
    public static void Step()
    {
        MonoBehaviour[] scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        foreach (MonoBehaviour mb in scripts)
        {
            if (!mb.started)
            {
                mb.started = true;
                Method(mb, "Start")?.Invoke(mb, null);
            }
            Method(mb, "Update")?.Invoke(mb, null);
        }
        foreach (MonoBehaviour mb in scripts.Where(s => s.routines != null))
        {
            var due = mb.routines.FindAll(r => r.at <= time);
            mb.routines.RemoveAll(r => r.at <= time);
            due.ForEach(r => mb.StartCoroutine(r.Item1));
        }
        foreach (MonoBehaviour mb in scripts.Where(s => Method(s, "OnTriggerEnter") != null))
        {
            BoxCollider a = mb.GetComponent<BoxCollider>();
            Collider[] now = objects.Select(o => o.GetComponent<BoxCollider>()).Where(b => b != null && a != null && b != a && Overlap(a, b)).ToArray();
            foreach (Collider c in now.Except(mb.inside))
            {
                Method(mb, "OnTriggerEnter").Invoke(mb, new[] { c });
            }
            mb.inside = now;
        }
        objects.RemoveAll(o => o.destroyAt <= time);
        frame++;
    }

    private static bool Overlap(BoxCollider a, BoxCollider b)
    {
        Vector3 p = a.transform.position, q = b.transform.position, s = a.size, t = b.size;
        return Math.Abs(p.x - q.x) * 2 < s.x + t.x && Math.Abs(p.y - q.y) * 2 < s.y + t.y && Math.Abs(p.z - q.z) * 2 < s.z + t.z;
    }
}
