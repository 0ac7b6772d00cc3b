// A plain stand-in of the Unity engine: only the members that src/ and the host (example/) call.
// It renders nothing; it keeps the scene's objects, runs frames and records what OnGUI drew.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;
    public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;
    /// <summary>
    /// In this stub the clone gets only the name and tag, with a bare Transform, and is always
    /// active. Unity copies all components and keeps the original's active state.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        var clone = new GameObject(original.name + "(Clone)") { tag = ((GameObject)original).tag };
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        return clone;
    }
    public static void Destroy(Object obj, float t) => Engine.destroys.Add((Engine.time + t, obj));
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    public bool activeSelf { get; private set; } = true;
    internal List<Component> components = new();
    public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.scene.Add(this); }
    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new()
    {
        Screen.constructing = true;
        var component = new T { gameObject = this };
        Screen.constructing = false;
        foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
            field.SetValue(component, new GUIStyle());
        components.Add(component);
        return component;
    }
    public static GameObject Find(string name) => Engine.scene.Find(g => g.activeSelf && g.name == name);
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public Component[] GetComponents(System.Type type) => gameObject.components.Where(type.IsInstanceOfType).ToArray();
}

public class Transform : Component { public Vector3 position; public Quaternion rotation; }

public class MonoBehaviour : Component
{
    internal bool started;
    /// <summary>
    /// Runs the whole routine at once, and WaitForSeconds waits for nothing. Unity resumes a
    /// coroutine over later frames after each yield.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) { while (routine.MoveNext()) { } }
}

public class WaitForSeconds { public WaitForSeconds(float seconds) { } }

public record struct Vector3(float x, float y, float z) { public override string ToString() => $"({x}, {y}, {z})"; }
public record struct Quaternion(float x, float y, float z, float w);
public record struct Rect(float x, float y, float width, float height) { public override string ToString() => $"({x:0}, {y:0}, {width:0}x{height:0})"; }

// The host's side: game time, the scene, and one frame as Unity runs it.
public static class Engine
{
    public static float time;
    public static List<GameObject> scene = new();
    internal static List<(float at, Object obj)> destroys = new();
    public static void Frame(float deltaTime)
    {
        time += deltaTime;
        foreach (var due in destroys.FindAll(d => d.at <= time))
        {
            due.obj.destroyed = true;
            scene.Remove(due.obj as GameObject);
            destroys.Remove(due);
        }
        GUI.drawn.Clear();
        var scripts = scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        foreach (var script in scripts.Where(s => !s.started)) { script.started = true; Call(script, "Awake"); Call(script, "Start"); }
        foreach (var script in scripts) Call(script, "Update");
        foreach (var script in scripts) Call(script, "OnGUI");
        Input.keyDown = KeyCode.None;
        Input.click = null;
    }
    static void Call(MonoBehaviour script, string method)
    {
        if (script.gameObject.activeSelf)
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
    }
}

public enum KeyCode { None, Escape }

public static class Input
{
    public static KeyCode keyDown;  // set by the host for one frame
    public static Vector3? click;   // the host's click of this frame, GUI pixels from the top left
    public static bool GetKeyDown(KeyCode key) => key == keyDown;
}

public static class GUI
{
    public static GUISkin skin;
    public static List<string> drawn = new();
    public static void DrawTexture(Rect position, Texture image) => drawn.Add((image ? image.name : "none") + " " + position);
    /// <summary>
    /// Returns true in the frame the host's click lands inside the rectangle. Unity reports the
    /// click when the mouse button is released over the button.
    /// </summary>
    public static bool Button(Rect position, string text, GUIStyle style)
    {
        drawn.Add("button " + position);
        return Input.click is Vector3 c && c.x >= position.x && c.x < position.x + position.width && c.y >= position.y && c.y < position.y + position.height;
    }
}

// As in Unity, a component's constructor can't read the screen size; Awake and Start can.
public static class Screen
{
    internal static bool constructing;
    static int Size(int pixels) => constructing ? throw new System.InvalidOperationException("Screen size read in a constructor") : pixels;
    public static int width => Size(1280);
    public static int height => Size(720);
}

public static class PlayerPrefs
{
    const string file = "PlayerPrefs.txt";
    static Dictionary<string, string> prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new();
    public static string GetString(string key) => prefs.GetValueOrDefault(key, "");
    public static void SetString(string key, string value) => prefs[key] = value;
    public static void Save() => File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
}

public class AudioSource : Component
{
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public static class Resources
{
    public static Object Load(string path) => File.Exists(Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
    /// <summary>
    /// The type argument is ignored here, while Unity returns only an asset of that type.
    /// </summary>
    public static Object Load(string path, System.Type systemTypeInstance) => Load(path);
}

public class Texture : Object { }
public class Texture2D : Texture { }
public class GUISkin : Object { }
public class GUIStyleState { public Texture2D background; }
public class GUIStyle { public GUIStyleState normal = new(), hover = new(), active = new(); }
public class Collision { public GameObject gameObject; }

public static class Application
{
    public static int loadedLevel;
    public static bool quit;  // read by the host, which then stops
    public static void LoadLevel(int index) { loadedLevel = index; Debug.Log("load level " + index); }
    public static void OpenURL(string url) => Debug.Log("open URL " + url);
    public static void Quit() { quit = true; Debug.Log("quit"); }
}

public enum AndroidActivityIndicatorStyle { Large }

public static class Handheld
{
    public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Debug.Log("activity indicator style " + style);
    public static void StartActivityIndicator() => Debug.Log("activity indicator started");
}

public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }
