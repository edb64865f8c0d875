// Stands in for the Unity engine: the frame loop, scene loading, time, input, the log and quitting.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The host's frame loop: each frame starts new scripts, steps the physics, runs the clicks and the Updates,
    /// then the Invoke calls that are due, the destroys and a scene load.
    /// </summary>
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(MonoBehaviour script, string method, int frame)> invokes = new List<(MonoBehaviour, string, int)>();
        internal static readonly List<(GameObject gameObject, int frame)> destroys = new List<(GameObject, int)>();
        internal static string sceneName, sceneToLoad;

        internal static int FramesFrom(float seconds) => Time.frameCount + (int)MathF.Round(seconds / Time.deltaTime);

        /// <summary>Destroys the scene's objects and builds the named scene from its registered builder.</summary>
        public static void Load(string name)
        {
            foreach (GameObject gameObject in scene)
                gameObject.destroyed = true;
            scene.Clear();
            sceneName = name;
            sceneToLoad = null;
            Console.WriteLine("scene " + name + " loaded");
            scenes[name]();
        }

        public static void Frame()
        {
            Time.frameCount++;
            foreach (GameObject gameObject in scene.ToList())
            {
                foreach (MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>())
                {
                    if (gameObject.activeInHierarchy && !script.started)
                    {
                        script.started = true;
                        script.Call("Start");
                    }
                }
            }
            Physics.Step();
            foreach (UI.Button button in Input.clicks.ToList())
                button.onClick.Invoke();
            foreach (GameObject gameObject in scene.ToList())
            {
                foreach (MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>())
                {
                    if (gameObject.activeInHierarchy && script.started)
                        script.Call("Update");
                }
            }
            foreach (var due in invokes.Where(invoke => invoke.frame <= Time.frameCount).ToList())
            {
                invokes.Remove(due);
                if (!due.script.gameObject.destroyed)
                    due.script.Call(due.method);
            }
            foreach (var due in destroys.Where(destroy => destroy.frame <= Time.frameCount).ToList())
            {
                destroys.Remove(due);
                foreach (GameObject gameObject in due.gameObject.Tree())
                {
                    gameObject.destroyed = true;
                    scene.Remove(gameObject);
                }
                due.gameObject.transform.parent?.children.Remove(due.gameObject.transform);
            }
            Input.keys.Clear();
            Input.mouseButtons.Clear();
            Input.clicks.Clear();
            if (sceneToLoad != null)
                Load(sceneToLoad);
        }
    }

    public static class Time
    {
        public static int frameCount;
        public static float deltaTime => 1f / 60;
    }

    public enum KeyCode { Q, W, E, A, S, D, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6 }

    /// <summary>
    /// The keys and mouse buttons that the host holds down for the coming frame, and the buttons
    /// clicked in it, whose listeners run after the Starts and before the Updates.
    /// </summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly HashSet<int> mouseButtons = new HashSet<int>();
        public static readonly List<UI.Button> clicks = new List<UI.Button>();

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        public static bool GetMouseButtonDown(int button) => mouseButtons.Contains(button);
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Application
    {
        public static bool quit;

        public static void Quit()
        {
            quit = true;
            Console.WriteLine("quit");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };

        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }
    }
}
