// Stand-in for the Unity engine's services and media components: PlayerPrefs (kept in a plain-text
// file when the start names one), audio, particles, animation, cameras, sprites, WWW.EscapeURL and
// GUILayout. Nothing is rendered or played: sounds print, the rest keep what can be read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>Keeps the prefs in that file, one key a line: type, key and value by tabs.</summary>
        public static void UseFile(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t', 3)).Where(f => f.Length == 3))
                values[f[1]] = f[0] == "int" ? int.Parse(f[2], CultureInfo.InvariantCulture)
                    : f[0] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            if (file == null) return;
            File.WriteAllLines(file, values.Select(p => (p.Value is int ? "int" : p.Value is float ? "float" : "string")
                + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }

        static T Get<T>(string key, T defaultValue)
        {
            return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value.Replace('\t', ' ').Replace('\n', ' ')); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static void DeleteAll()
        {
            values.Clear();
            if (file != null) File.WriteAllText(file, "");
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; UnityPlayer.Print("Sound: " + name); }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    /// <summary>Keeps the clip that plays, so it can be read.</summary>
    public class Animation : Behaviour
    {
        public string clip { get; private set; } = "";
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Play(string animation) { clip = animation; isPlaying = true; }
        public void CrossFade(string animation) { Play(animation); }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { flags[name] = value; }
        public bool GetBool(string name) { return flags.TryGetValue(name, out bool v) && v; }
    }

    public class Camera : Behaviour { }

    public class Sprite : Object { }

    public class WWW
    {
        // Form encoding: a space becomes "+".
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
    }

    /// <summary>What OnGUI draws is kept for the start to show; a pressed button answers once.</summary>
    public static class GUILayout
    {
        public static void Label(string text) { UnityPlayer.gui.Add("label: " + text); }

        public static bool Button(string text)
        {
            UnityPlayer.gui.Add("button: " + text);
            if (UnityPlayer.guiPress != text) return false;
            UnityPlayer.guiPress = null;
            return true;
        }

        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
    }
}
