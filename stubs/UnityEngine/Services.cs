// A stand-in for the Unity engine, which is not rebuilt here: prefs, time, input, application, debug
// and scene loading, with host-side setters for the start and the tests.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Kept in memory; an int, a float and a string are told apart as the engine does.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> prefs = new Dictionary<string, object>();

        private static T Get<T>(string key, T defaultValue) => prefs.TryGetValue(key, out object value) && value is T t ? t : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float fixedTime => time;
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float delta)
        {
            frameCount++;
            unscaledDeltaTime = delta;
            unscaledTime += delta;
            deltaTime = delta * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = unscaledDeltaTime = time = unscaledTime = 0;
        }
    }

    public static class Input
    {
        private static Dictionary<string, float> axes = new Dictionary<string, float>();
        private static Dictionary<string, int> buttons = new Dictionary<string, int>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
        public static bool GetButton(string buttonName) => buttons.ContainsKey(buttonName);

        /// <summary>
        /// True in the first frame of a press.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttons.TryGetValue(buttonName, out int frame) && frame == Time.frameCount;

        /// <summary>
        /// Host side: the value of an axis from the next frame on.
        /// </summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        /// <summary>
        /// Host side: presses or releases a button from the next frame on.
        /// </summary>
        public static void SetButton(string buttonName, bool down)
        {
            if (!down)
                buttons.Remove(buttonName);
            else if (!buttons.ContainsKey(buttonName))
                buttons[buttonName] = Time.frameCount + 1;
        }

        internal static void Clear()
        {
            axes.Clear();
            buttons.Clear();
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        // The renderer is not rebuilt, so lines are not drawn.
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f)
        {
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class ExecuteInEditMode : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        private static Scene active;

        /// <summary>
        /// The host builds the named scene when this is raised.
        /// </summary>
        public static Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        /// <summary>
        /// Destroys every root object that DontDestroyOnLoad does not keep, then raises sceneLoaded.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject g in Engine.objects.Where(g => g.transform.parent == null && !g.keep).ToList())
                Engine.Kill(g);
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
