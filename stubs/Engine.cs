// Not part of Unity: the host's side of the engine stand-in. It holds the scenes, the live objects
// and the prefs, runs frames and passes on input, as the engine does for a player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Engine
{
    public const float FrameTime = 0.02f;

    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<string> sceneOrder = new List<string>();
    static readonly Dictionary<string, Action> builds = new Dictionary<string, Action>();
    static readonly List<Coroutine> coroutines = new List<Coroutine>();
    internal static string pending;
    internal static KeyCode? keyDown;
    static double time;

    public static readonly Dictionary<string, object> Prefs = new Dictionary<string, object>();
    public static string SceneName { get; private set; }
    public static bool HasQuit { get; internal set; }

    /// <summary>
    /// The live objects, kept ones included.
    /// </summary>
    public static List<GameObject> Objects { get { return objects.ToList(); } }

    public static List<Component> ComponentsOf(GameObject gameObject)
    {
        return gameObject.components.ToList();
    }

    /// <summary>
    /// Registers a scene; the order of the calls gives the build index.
    /// </summary>
    public static void AddScene(string name, Action build)
    {
        sceneOrder.Add(name);
        builds[name] = build;
    }

    /// <summary>
    /// Destroys every object, kept ones too, and forgets the scenes, prefs and time.
    /// </summary>
    public static void Clear()
    {
        foreach (var gameObject in Objects)
            Object.Destroy(gameObject);
        sceneOrder.Clear();
        builds.Clear();
        coroutines.Clear();
        Prefs.Clear();
        pending = null;
        SceneName = null;
        HasQuit = false;
        time = 0;
        Time.timeScale = 1;
        AudioListener.volume = 1;
    }

    /// <summary>
    /// Destroys every object that is not kept and builds the named scene.
    /// </summary>
    public static void Load(string name)
    {
        foreach (var gameObject in objects.Where(o => !o.kept).ToList())
            Object.Destroy(gameObject);
        SceneName = name;
        builds[name]();
        Debug.Log("Loaded scene: " + name);
    }

    /// <summary>
    /// Awake to new scripts, Start, Update to enabled ones, coroutines, then a pending level.
    /// </summary>
    public static void Frame()
    {
        Time.deltaTime = FrameTime * Time.timeScale;
        time += Time.deltaTime;
        foreach (var script in Scripts().Where(s => !s.awoken))
        {
            script.awoken = true;
            Send(script, "Awake");
        }
        foreach (var script in Scripts().Where(s => !s.started && s.enabled))
        {
            script.started = true;
            Send(script, "Start");
        }
        foreach (var script in Scripts().Where(s => s.started && s.enabled))
            Send(script, "Update");
        foreach (var coroutine in coroutines.ToList())
        {
            if (!coroutine.owner)
                coroutines.Remove(coroutine);
            else if (time + 1e-6 >= coroutine.resumeAt)
                Step(coroutine);
        }
        keyDown = null;
        if (pending != null)
        {
            var name = pending;
            pending = null;
            Load(name);
        }
    }

    /// <summary>
    /// Runs frames for the given game time, or until the game quits.
    /// </summary>
    public static void Run(float seconds)
    {
        for (var i = (int)Math.Round(seconds / FrameTime); i > 0 && !HasQuit; i--)
            Frame();
    }

    /// <summary>
    /// A mouse press (OnMouseDown), or with a method name, a UI button calling that method.
    /// </summary>
    public static void Click(GameObject target, string method = null)
    {
        Send(target, method ?? "OnMouseDown");
    }

    /// <summary>
    /// The key is held down for one frame.
    /// </summary>
    public static void Key(KeyCode key)
    {
        keyDown = key;
        Frame();
    }

    /// <summary>
    /// By enters target's trigger.
    /// </summary>
    public static void Touch(GameObject target, GameObject by)
    {
        Send(target, "OnTriggerEnter2D", by.GetComponent<Collider2D>());
    }

    public static void DrawGizmos()
    {
        foreach (var script in Scripts())
            Send(script, "OnDrawGizmos");
    }

    internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
    {
        var coroutine = new Coroutine { owner = owner, routine = routine };
        coroutines.Add(coroutine);
        Step(coroutine);
        return coroutine;
    }

    static void Step(Coroutine coroutine)
    {
        bool running;
        try
        {
            running = coroutine.routine.MoveNext();
        }
        catch (Exception e)
        {
            Report(e);
            running = false;
        }
        if (!running)
        {
            coroutines.Remove(coroutine);
            return;
        }
        var wait = coroutine.routine.Current as WaitForSeconds;
        // A null yield resumes on the next frame.
        coroutine.resumeAt = time + (wait != null ? wait.seconds : 1e-5);
    }

    static List<MonoBehaviour> Scripts()
    {
        return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
    }

    static void Send(GameObject target, string message, params object[] args)
    {
        foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
            Send(script, message, args);
    }

    /// <summary>
    /// Calls the message by name, private ones included; an exception is logged.
    /// </summary>
    static void Send(MonoBehaviour script, string message, params object[] args)
    {
        if (!script)
            return;
        var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method == null)
            return;
        try
        {
            method.Invoke(script, args);
        }
        catch (Exception e)
        {
            Report(e.InnerException ?? e);
        }
    }

    static void Report(Exception e)
    {
        Debug.LogError(e.GetType().Name + ": " + e.Message);
    }
}
