// Stand-in for the Unity engine, not the engine: what src/ and examples/Play call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static float Distance(Vector2 a, Vector2 b) { var d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y); }
    public static Vector2 MoveTowards(Vector2 from, Vector2 to, float step) =>
        Distance(from, to) <= step ? to : from + (to - from) * (step / Distance(from, to));
}

public struct Quaternion { public static Quaternion identity; }
public enum KeyCode { Space }
/// <summary>
/// deltaTime is a fixed 0.02 here, which Play's Frame also uses to set time, unlike Unity, which
/// measures each frame.
/// </summary>
public static class Time { public static float deltaTime = 0.02f, time; public static int frameCount; }
public static class Mathf { public static float Clamp(float v, float min, float max) => Math.Clamp(v, min, max); }
public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

public static class Input
{
    public static bool space;
    public static float horizontal, vertical;
    /// <summary>
    /// GetKeyDown ignores its key and returns the space flag, unlike Unity, which checks the given
    /// key.
    /// </summary>
    public static bool GetKeyDown(KeyCode key) => space;
    public static float GetAxis(string name) => name == "Horizontal" ? horizontal : vertical;
}

public class GameObject
{
    public static List<GameObject> scene = new();
    public string tag;
    public bool activeSelf = true;
    public int made = Time.frameCount;
    public Transform transform = new();
    public List<Component> components = new();

    /// <summary>
    /// The constructor's string sets the tag here, while Unity's sets the object's name.
    /// </summary>
    public GameObject(string tag) { this.tag = tag; transform.gameObject = this; scene.Add(this); }
    public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public void SendMessage(string name, params object[] args) => components.ForEach(c => c.Call(name, args));

    // A child that a component's field points at is copied too.
    public GameObject Copy(Transform parent, Vector2 local)
    {
        var copy = new GameObject(tag) { activeSelf = activeSelf };
        copy.transform.parent = parent;
        copy.transform.local = local;
        copy.components = components.Select(c => c.Clone()).ToList();
        foreach (var c in copy.components)
        {
            c.gameObject = copy;
            if (c is MonoBehaviour m) (m.started, m.invokes) = (false, new());
            foreach (var f in c.GetType().GetFields())
                if (f.GetValue(c) is GameObject child && child.transform.parent == transform) f.SetValue(c, child.Copy(copy.transform, child.transform.local));
        }
        return copy;
    }
}

public class Transform : Component
{
    public Transform parent;
    public Vector2 local;
    public Vector2 position
    {
        get => parent == null ? local : parent.position + local;
        set => local = parent == null ? value : value - parent.position;
    }
    public void SetParent(Transform p) { var world = position; parent = p; position = world; }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public void Call(string name, params object[] args) =>
        GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    public Component Clone() => (Component)MemberwiseClone();
}

public class MonoBehaviour : Component
{
    public bool started;
    // Method name to {due time, rate}.
    public Dictionary<string, float[]> invokes = new();
    public static GameObject Instantiate(GameObject original, Vector2 position, Quaternion rotation) => original.Copy(null, position);
    /// <summary>
    /// Destroy removes the object and its direct children at once, unlike Unity, which waits for
    /// the frame's end and takes every descendant.
    /// </summary>
    public static void Destroy(GameObject obj) => GameObject.scene.RemoveAll(o => o == obj || o.transform.parent == obj.transform);
    public void InvokeRepeating(string name, float time, float rate) => invokes[name] = new[] { Time.time + time, rate };
    public void CancelInvoke(string name) => invokes.Remove(name);
}

public class Collider2D : Component { public float radius; }
public class Animator : Component { public string trigger; public void SetTrigger(string name) => trigger = name; }
public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public Vector2 position { get => transform.position; set => transform.position = value; }
}
