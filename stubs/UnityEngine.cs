// Stand-in for the Unity engine, not rebuilt: only what src/ calls, plus the frame loop PassTime.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;
    public virtual string name { get; set; }

    public static implicit operator bool(Object o) => o is not null && !o.destroyed;

    public static void Destroy(Object o)
    {
        Debug.Log("Destroy " + o.name);
        // The object is marked gone at once, unlike Unity, which delays destruction until the end
        // of the current frame.
        o.destroyed = true;
        if (o is GameObject g)
        {
            GameObject.scene.Remove(g);
            g.components.ForEach(c => c.destroyed = true);
        }
    }

    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        Debug.Log("Instantiate " + original.name);
        // This returns a new empty GameObject and ignores position and rotation, unlike Unity,
        // which copies the original with its components.
        return new GameObject(original.name + "(Clone)");
    }
}

public class GameObject : Object
{
    internal static readonly List<GameObject> scene = new();
    internal readonly List<Component> components = new();
    public string tag;
    public readonly Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    // Calls the method on each MonoBehaviour of this object.
    public void SendMessage(string methodName, object value = null)
    {
        if (!components.OfType<MonoBehaviour>().ToList().Aggregate(false, (found, b) => b.Call(methodName, value) | found))
            Debug.Log("SendMessage " + methodName + " has no receiver!");
    }

    public static GameObject Find(string name) => scene.Find(g => g.name == name);

    public static GameObject FindGameObjectWithTag(string tag) => scene.Find(g => g.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    static float now;
    static readonly List<(float at, MonoBehaviour target, string method)> invokes = new();

    public void Invoke(string methodName, float time) => invokes.Add((now + time, this, methodName));

    public void StartCoroutine(IEnumerator routine)
    {
        // The whole routine runs inside this call, unlike Unity, which resumes it after each yield
        // in a later frame.
        while (routine.MoveNext()) { }
    }

    // The host's frame loop: runs each Invoke that falls due in the seconds that pass.
    public static void PassTime(float seconds)
    {
        float end = now + seconds;
        while (invokes.Count > 0 && invokes.MinBy(i => i.at) is var next && next.at <= end)
        {
            invokes.Remove(next);
            now = next.at;
            if (next.target)
                next.target.Call(next.method, null);
        }
        now = end;
    }

    internal bool Call(string methodName, object value)
    {
        var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
        return m != null;
    }
}

public class Transform : Component { public Vector3 position; }
public class Renderer : Component { public bool enabled = true; }
public class Collider : Component { }
public class AnimationClip : Object { }
public class AudioClip : Object { }
public struct Vector3 { }
public struct Quaternion { public static Quaternion identity; }

public class Animation : Component
{
    public void Stop() => Debug.Log("Animation Stop on " + name);

    public void Play(string clipName) => Debug.Log("Animation Play " + clipName + " on " + name);
}

public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip) => Debug.Log("AudioSource PlayOneShot " + clip.name);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    static string dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Program");

    public static string loadedLevelName { get; private set; }

    public static string dataPath => Path.Combine(AppContext.BaseDirectory, "app.apk");

    // Setting it starts a new run: the prefs are read again from there.
    public static string persistentDataPath
    {
        get => Directory.CreateDirectory(dataFolder).FullName;
        set { dataFolder = value; PlayerPrefs.prefs = null; }
    }

    // No scenes are written: the current objects are unloaded and the new name recorded.
    public static void LoadLevel(string name)
    {
        Debug.Log("LoadLevel " + name);
        // Every object is destroyed at once, unlike Unity, which finishes the load in the next
        // frame and keeps objects marked DontDestroyOnLoad.
        GameObject.scene.ToList().ForEach(Object.Destroy);
        loadedLevelName = name;
    }

    public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
}

// Saved to persistentDataPath/prefs.txt, one "key<TAB>value" a line.
public static class PlayerPrefs
{
    internal static Dictionary<string, int> prefs;
    static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");

    static Dictionary<string, int> Prefs => prefs ??= File.Exists(FilePath)
        ? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
        : new();

    public static int GetInt(string key, int defaultValue = 0) => Prefs.GetValueOrDefault(key, defaultValue);

    public static void SetInt(string key, int value) => Prefs[key] = value;

    public static void Save() => File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "\t" + p.Value));
}

// Reads a "jar:file://ARCHIVE!/ENTRY" URL from the zip archive ARCHIVE.
public class WWW
{
    public byte[] bytes;

    public WWW(string url)
    {
        var parts = url.Substring("jar:file://".Length).Split("!/");
        using var archive = ZipFile.OpenRead(parts[0]);
        using var data = new MemoryStream();
        archive.GetEntry(parts[1]).Open().CopyTo(data);
        bytes = data.ToArray();
    }
}
