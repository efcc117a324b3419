// A plain stand-in for the part of the Unity engine's API that src/ calls; Engine.Frame runs one frame.
using System.Collections;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public enum KeyCode { Space, Escape }

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public class Object
{
    public string name;
    internal bool destroyed, kept;

    // As in Unity, a destroyed object compares equal to null.
    public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static void DontDestroyOnLoad(Object target) => target.kept = true;

    /// <summary>
    /// Destroy takes effect at once here, removing the object before the next line runs. Unity's
    /// Destroy waits until the end of the current frame.
    /// </summary>
    public static void Destroy(Object obj)
    {
        if (obj == null)
        {
            return;
        }
        obj.destroyed = true;
        if (obj is Component component)
        {
            component.gameObject.components.Remove(component);
        }
        else if (obj is GameObject gameObject)
        {
            GameObject.all.Remove(gameObject);
            gameObject.components.ForEach(c => c.destroyed = true);
            gameObject.transform.children.ForEach(t => Destroy(t.gameObject));
        }
    }
}

public class GameObject : Object
{
    public static List<GameObject> all = new();
    internal List<Component> components = new();
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        all.Add(this);
    }

    public GameObject gameObject => this;
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeSelf);

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    /// <summary>
    /// A method that no component defines is skipped silently here. Unity's SendMessage by default
    /// logs an error when nothing receives it.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
        {
            behaviour.Call(methodName, value);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    Vector3 worldPosition;
    internal List<Transform> children = new();
    /// <summary>
    /// This is always world up, whatever the rotation, unlike Unity, where up follows the object's
    /// rotation.
    /// </summary>
    public Vector3 up => new Vector3(0, 1, 0);

    public Vector3 position
    {
        get => worldPosition;
        set
        {
            // Children follow every move of their parent.
            children.ForEach(c => c.position += value + worldPosition * -1);
            worldPosition = value;
        }
    }

    public Transform parent
    {
        set => value.children.Add(this);
    }
}

public class RectTransform : Component
{
    public Vector2 anchoredPosition;
}

public class Camera : Component
{
    /// <summary>
    /// Any object with a Camera counts here, even an inactive or untagged one. Unity takes an
    /// enabled camera tagged MainCamera.
    /// </summary>
    public static Camera main => GameObject.all.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
}

public class SpriteRenderer : Component
{
    public bool flipX;
}

public class Animator : Component
{
    public string lastTrigger;
    public void SetTrigger(string name) => lastTrigger = name;
}

public class AudioSource : Component { }

public class Collider2D : Component
{
    public bool isTrigger;
}

public record Collision2D(GameObject gameObject);

public class Rigidbody2D : Component
{
    public Vector2 velocity;

    // One physics step of 0.02 s on a mass of 1.
    public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
}

public class MonoBehaviour : Component
{
    internal bool started;
    public static void print(object message) => Console.WriteLine(message);
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

    internal void Call(string methodName, object value = null)
    {
        var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public record WaitForSeconds(float seconds);

public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static HashSet<KeyCode> keysDown = new();
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

public static class Time
{
    public static float timeScale = 1;
    public static float time;
    /// <summary>
    /// This is a fixed step of 0.02 s scaled by timeScale, whereas Unity measures the real time of
    /// the last frame.
    /// </summary>
    public static float deltaTime => 0.02f * timeScale;
}

public static class Application
{
    public static bool quitting;
    public static void Quit() => quitting = true;
}

public static class Engine
{
    static List<(MonoBehaviour owner, IEnumerator routine, float until)> coroutines = new();

    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            coroutines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }

    public static void Frame()
    {
        Time.time += Time.deltaTime;
        foreach (var body in Live<Rigidbody2D>())
        {
            body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * Time.deltaTime;
        }
        StartNew();
        foreach (var behaviour in Live<MonoBehaviour>().Where(b => b != null && b.gameObject.activeSelf))
        {
            behaviour.Call("Update");
        }
        // A destroyed owner ends its coroutines.
        var due = coroutines.FindAll(c => c.until <= Time.time && c.owner != null);
        coroutines.RemoveAll(c => c.owner == null || due.Contains(c));
        due.ForEach(c => Resume(c.owner, c.routine));
        SceneManager.LoadPending();
        StartNew();
        Input.keysDown.Clear();
    }

    // Start comes once, before the first Update and before any click or contact.
    static void StartNew()
    {
        foreach (var behaviour in Live<MonoBehaviour>().Where(b => !b.started))
        {
            behaviour.started = true;
            behaviour.Call("Start");
        }
    }

    static List<T> Live<T>() => GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToList();
}
