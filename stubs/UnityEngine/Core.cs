// Stand-in for Unity's value types, renderers, sound, animator, time, settings and assets: not Unity's code.
// Art and sound are missing: every sprite, atlas and clip is a blank placeholder named after its path.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static readonly Vector3 one = new Vector3(1, 1, 1);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Plays nothing: it logs what would be heard.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        public void Play()
        {
            Debug.Log("AudioSource.Play " + clip.name + (loop ? " (loop)" : ""));
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            Debug.Log("AudioSource.PlayOneShot " + clip.name);
        }

        public void Stop()
        {
            Debug.Log("AudioSource.Stop" + (clip != null ? " " + clip.name : ""));
        }
    }

    /// <summary>
    /// Clips come from the host: trigger name -> events (seconds from the clip's start, method sent with
    /// SendMessage). clipOnEnable plays whenever the animator is enabled.
    /// </summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, KeyValuePair<float, string>[]> clips = new Dictionary<string, KeyValuePair<float, string>[]>();
        public string clipOnEnable;
        readonly List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();

        public void SetTrigger(string name)
        {
            if (!clips.TryGetValue(name, out var clip)) return;
            events.Clear();
            foreach (var clipEvent in clip) events.Add(new KeyValuePair<float, string>(Time.time + clipEvent.Key, clipEvent.Value));
        }

        void OnEnable()
        {
            if (clipOnEnable != null) SetTrigger(clipOnEnable);
        }

        void OnDisable()
        {
            events.Clear();
        }

        void Update()
        {
            foreach (var clipEvent in events.ToArray())
            {
                if (Time.time < clipEvent.Key || !events.Remove(clipEvent)) continue;
                gameObject.SendMessage(clipEvent.Value);
            }
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        public static float time
        {
            get { return Engine.time; }
        }

        public static float deltaTime
        {
            get { return Engine.deltaTime; }
        }

        public static float timeScale
        {
            get { return Engine.timeScale; }
            set { Engine.timeScale = value; }
        }
    }

    public enum SystemLanguage
    {
        English,
        Japanese,
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    public static class Application
    {
        /// <summary>From LANG: "ja…" is Japanese, anything else English.</summary>
        public static SystemLanguage systemLanguage
        {
            get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English; }
        }

        public static NetworkReachability internetReachability
        {
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        /// <summary>Opens nothing: logs the address.</summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
        }
    }

    /// <summary>
    /// Kept in a text file of key=value lines, so a second run goes on from the first: PLAYERPREFS_PATH,
    /// else ~/.config/escape-game/playerprefs.txt.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string path
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "escape-game", "playerprefs.txt");
            }
        }

        static Dictionary<string, int> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, int>();
            if (!File.Exists(path)) return values;
            foreach (var line in File.ReadAllLines(path))
            {
                int split = line.LastIndexOf('=');
                if (split > 0 && int.TryParse(line.Substring(split + 1), out int value)) values[line.Substring(0, split)] = value;
            }
            return values;
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            var lines = new List<string>();
            foreach (var pair in values) lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(path, lines);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values().Clear();
            Save();
        }
    }

    public static class Resources
    {
        /// <summary>A prefab that the host registered at that path, or null.</summary>
        public static Object Load(string path)
        {
            return Engine.LoadPrefab(path);
        }

        /// <summary>A blank placeholder asset (atlas, clip, sprite) named after the path.</summary>
        public static T Load<T>(string path) where T : Object
        {
            var asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = path;
            return asset;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception.GetType().Name + ": " + exception.Message);
        }
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        /// <summary>A blank sprite of that name.</summary>
        public Sprite GetSprite(string name)
        {
            return new Sprite { name = name };
        }
    }
}
