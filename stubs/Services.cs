// Stand-in for UnityEngine's services and components that the game's scripts call: time, input, saved
// preferences, application, 2D physics (boxes), and blank art and sound that only keep what they are given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class HideInInspector : Attribute
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame
    {
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// A fixed sixtieth of a second scaled by timeScale in this stub, while Unity measures the
        /// real time of the last frame.
        /// </summary>
        public static float deltaTime => timeScale / 60;
    }

    public enum KeyCode { None, Escape }

    public struct Touch
    {
        public Vector2 deltaPosition;
        public float deltaTime;
    }

    // The host sets this state between frames.
    public static class Input
    {
        public static KeyCode key;
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;
        public static bool mouse;
        internal static bool mouseBefore;
        public static int touchCount;
        public static Touch touch;

        public static bool GetKeyDown(KeyCode k) => key == k;
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
        /// <summary>
        /// The button number is ignored in this stub, so every button reads the same state, unlike
        /// Unity.
        /// </summary>
        public static bool GetMouseButton(int button) => mouse;
        public static bool GetMouseButtonDown(int button) => mouse && !mouseBefore;
        public static Touch GetTouch(int index) => touch;
    }

    // Kept in a text file (WHITERUN_PREFS, or playerprefs.txt in the working folder), a key and value a line.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string Path => Environment.GetEnvironmentVariable("WHITERUN_PREFS") ?? "playerprefs.txt";

        internal static void Load() => values = File.Exists(Path)
            ? File.ReadAllLines(Path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static string GetString(string key) => values.TryGetValue(key, out string v) ? v : "";
        public static int GetInt(string key) => int.TryParse(GetString(key), out int v) ? v : 0;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            values[key] = value;
            File.WriteAllLines(Path, values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public static class Application
    {
        public static bool isEditor;

        public static void LoadLevel(int index) => Engine.load = index;
        public static void Quit() => Engine.quit = true;
        public static void OpenURL(string url) => Console.WriteLine("open URL " + url);
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    // A box of the size the host sets, centred on its object.
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        internal Vector2 Min => (Vector2)transform.position - size / 2;
        internal Vector2 Max => (Vector2)transform.position + size / 2;
        internal bool InMask(int mask) => (mask & 1 << gameObject.layer) != 0;
    }

    public static class Physics2D
    {
        public static Collider2D OverlapArea(Vector2 a, Vector2 b, int mask) => Engine.Colliders().FirstOrDefault(c => c.InMask(mask)
            && c.Min.x <= Math.Max(a.x, b.x) && Math.Min(a.x, b.x) <= c.Max.x && c.Min.y <= Math.Max(a.y, b.y) && Math.Min(a.y, b.y) <= c.Max.y);

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int mask) => Engine.Colliders().Where(c => c.InMask(mask)
            && Vector2.Distance(point, new Vector2(Math.Clamp(point.x, c.Min.x, c.Max.x), Math.Clamp(point.y, c.Min.y, c.Max.y))) <= radius).ToArray();
    }

    public class Rigidbody2D : Component
    {
        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
    }

    public class Camera : Behaviour
    {
        public float aspect;

        /// <summary>
        /// Throws in this stub when no active object has the tag, while Unity returns null.
        /// </summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
    }

    public enum LightShadows { None, Hard }

    public class Light : Behaviour
    {
        public LightShadows shadows = LightShadows.Hard;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        /// <summary>
        /// An empty body in this stub, so nothing plays, unlike Unity, which plays the clip at that
        /// point.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public class AnimationState
    {
        public float length;
    }

    // Holds the named clips the host gives it, and the one last played.
    public class Animation : Behaviour
    {
        public Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
        public string playing;

        public AnimationState this[string name] => clips[name];
        public void Play(string name) => playing = name;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}
