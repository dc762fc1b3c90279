// Stand-in for the rest of the Unity engine (UnityEngine) that the scripts call: prefs, time,
// input, maths, audio, animation, physics and device calls. A device call logs what it would do.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this process; Unity's prefs persist between runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetFloat(string key, float value) => values[key] = value;

        public static void SetString(string key, string value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => EngineHost.keys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    // Kept as its Euler angles: the scripts only set and read those.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();

        /// <summary>
        /// Angles are stored as given, so Euler(-90, 0, 0) reads back as -90, where Unity's
        /// eulerAngles would give 270.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color black => new Color { a = 1 };
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public enum FullScreenMovieControlMode
    {
        CancelOnInput
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("Handheld: vibrate");

        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) => Debug.Log("Handheld: play movie " + path);
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Reports the .NET GC's available memory in megabytes, not the device RAM that Unity
        /// reports.
        /// </summary>
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
    }

    public static class Resources
    {
        /// <summary>
        /// Does nothing and returns nothing, where Unity unloads unused assets and returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    public static class Application
    {
        public static void OpenURL(string url) => Debug.Log("Application: open " + url);
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool playOnAwake = true;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Unlike Unity, isPlaying stays true until Stop or disabling, since a clip never ends
        /// here.
        /// </summary>
        public void Play() => isPlaying = live && clip != null;

        public void Stop() => isPlaying = false;

        // Becoming enabled plays the clip; becoming disabled stops it.
        internal override void LiveChanged()
        {
            if (live && playOnAwake)
            {
                Play();
            }
            else if (!live)
            {
                Stop();
            }
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Animation : Behaviour
    {
        public string playing;

        public void Play() => Play("default");

        public void Play(string animation) => playing = animation;

        public void CrossFade(string animation) => playing = animation;

        public void Stop() => playing = null;
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        // As in Unity, the load takes effect at the end of the current frame.
        public static void LoadScene(string sceneName) => EngineHost.pendingScene = EngineHost.IndexOf(sceneName);

        public static void LoadScene(int sceneBuildIndex) => EngineHost.pendingScene = sceneBuildIndex;

        public static Scene GetActiveScene() => EngineHost.ActiveScene();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke() => new List<UnityAction>(listeners).ForEach(call => call());
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0) => new List<UnityAction<T0>>(listeners).ForEach(call => call(arg0));
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Sprite sprite;

        public void SetNativeSize()
        {
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    // A MonoBehaviour, as in Unity, so that a drag reaches it as a message (Set).
    public class Slider : MonoBehaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value { get => current; set => Set(value); }

        // As in Unity, a new value calls onValueChanged.
        protected void Set(float input)
        {
            // Unlike Unity's Slider, the value is not clamped to a range or rounded.
            if (current != input)
            {
                current = input;
                onValueChanged.Invoke(input);
            }
        }
    }
}
