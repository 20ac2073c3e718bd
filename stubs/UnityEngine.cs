// A plain stand-in for the Unity engine: only the members that src/ calls, and the engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    /// <summary>
    /// Destruction here is immediate, so the object leaves the lists and compares equal to null at
    /// once, whereas Unity destroys it at the end of the current frame.
    /// </summary>
    public static void Destroy(Object obj)
    {
        obj.destroyed = true;
        if (obj is GameObject gameObject)
        {
            GameObject.all.Remove(gameObject);
            gameObject.components.ForEach(component => component.destroyed = true);
        }
        else if (obj is Component component)
            component.gameObject.components.Remove(component);
    }

    /// <summary>
    /// Only a GameObject is accepted here; Unity also takes a component and then keeps its whole
    /// GameObject.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

    // A destroyed object compares equal to null, as the engine's own objects do.
    public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
}

public class GameObject : Object
{
    internal static readonly List<GameObject> all = new();
    internal readonly List<Component> components = new();
    public string tag = "Untagged";
    internal bool kept;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        all.Add(this);
    }

    public Transform transform { get; }
    public GameObject gameObject => this;
    public bool activeSelf { get; private set; } = true;
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName, object value = null)
    {
        foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            behaviour.Call(methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    private Vector3 offset;
    private Transform parentTransform;

    public Vector3 position
    {
        get => parentTransform == null ? offset : parentTransform.position + offset;
        set => offset = parentTransform == null ? value : value + parentTransform.position * -1;
    }

    // A child keeps its offset and moves with its parent.
    public Transform parent
    {
        get => parentTransform;
        set => (parentTransform, position) = (value, position);
    }

    /// <summary>
    /// Always straight up, ignoring rotation; Unity's up follows the transform's rotation.
    /// </summary>
    public Vector3 up => new Vector3(0, 1, 0);
}

public class RectTransform : Component
{
    public Vector2 anchoredPosition;
}

public class MonoBehaviour : Component
{
    internal bool started;

    public static void print(object message) => Console.WriteLine(message);

    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

    // Start, Update and messages are found by name; what they throw is logged.
    internal void Call(string methodName, object value = null)
    {
        var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        try
        {
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
        catch (TargetInvocationException e)
        {
            Console.Error.WriteLine(e.InnerException);
        }
    }
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public override string ToString() => $"({x:0.##}, {y:0.##})";
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;

    // One physics step of 0.02 s on a mass of 1.
    public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
}

public class Animator : Component
{
    public string lastTrigger;
    public void SetTrigger(string name) => lastTrigger = name;
}

public class SpriteRenderer : Component
{
    public bool flipX;
}

public class AudioSource : Component
{
}

public class Collider2D : Component
{
    public bool isTrigger;
}

public class Collision2D
{
    public GameObject gameObject;
}

public class Camera : Component
{
    public static Camera main => GameObject.all.FirstOrDefault(o => o.tag == "MainCamera")?.GetComponent<Camera>();
}

public enum KeyCode
{
    Space,
    Escape
}

public static class Input
{
    internal static float horizontal;
    internal static readonly HashSet<KeyCode> keysDown = new();
    /// <summary>
    /// The axis name is ignored and the value changes at once; Unity reads the named axis and
    /// smooths keyboard input toward it over several frames.
    /// </summary>
    public static float GetAxis(string axisName) => horizontal;
    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public static class Time
{
    public static float timeScale = 1;
    public static float time { get; internal set; }
}

public static class Application
{
    public static event Action quitting;
    public static void Quit() => quitting?.Invoke();
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

internal static class Engine
{
    private static readonly List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new();

    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        // A yield other than WaitForSeconds has a wake time of now, so a routine started in Start
        // or Update with yield return null resumes later in the same frame, whereas Unity resumes
        // it on the next frame.
        if (routine.MoveNext())
            routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    // One frame of 0.02 s on scaled time: Start, physics, Update, coroutines, then scene loads.
    internal static void Frame()
    {
        var step = 0.02f * Time.timeScale;
        Time.time += step;
        var behaviours = GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        foreach (var behaviour in behaviours.Where(b => !b.started))
        {
            behaviour.started = true;
            behaviour.Call("Start");
        }
        var ground = GameObject.all.FirstOrDefault(o => o.tag == "Ground");
        foreach (var body in GameObject.all.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList())
        {
            // The body moves by its velocity and falls onto a floor at y 0, landing on Ground.
            body.velocity.y -= 9.81f * step;
            var from = body.transform.position;
            var to = from + new Vector3(body.velocity.x, body.velocity.y, 0) * step;
            if (to.y <= 0)
                body.velocity.y = to.y = 0;
            body.transform.position = to;
            if (from.y > 0 && to.y == 0 && ground != null)
                body.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = ground });
        }
        foreach (var behaviour in behaviours.Where(b => b != null && b.gameObject.activeSelf))
            behaviour.Call("Update");
        foreach (var due in routines.Where(r => Time.time >= r.wake).ToList())
        {
            routines.Remove(due);
            if (due.owner != null && due.owner.gameObject.activeSelf)
                Resume(due.owner, due.routine);
        }
        SceneManagement.SceneManager.Apply();
        Input.keysDown.Clear();
    }
}
