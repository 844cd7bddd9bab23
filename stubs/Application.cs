// Stand-in for the engine's Debug, Application (a desktop platform; OpenURL prints "[url] <url>")
// and PlayerPrefs, kept in a plain file so they last from one run to the next, as on a device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, IPhonePlayer, Android }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception exception) => Console.WriteLine("[exception] " + exception);
    }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static void OpenURL(string url) => Console.WriteLine("[url] " + url);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        static string filePath;

        /// <summary>The file the prefs are kept in: a setting, by default PlayerPrefs.txt in the working folder.
        /// Setting it loads what that file holds.</summary>
        public static string FilePath
        {
            get => filePath;
            set
            {
                filePath = value;
                ints.Clear();
                strings.Clear();
                if (!File.Exists(value)) return;
                foreach (var parts in File.ReadAllLines(value).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3))
                    if (parts[0] == "int") ints[parts[1]] = int.Parse(parts[2]);
                    else strings[parts[1]] = parts[2];
            }
        }

        static PlayerPrefs() => FilePath = "PlayerPrefs.txt";

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static string GetString(string key) => strings.TryGetValue(key, out var value) ? value : "";

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            strings[key] = value;
            Save();
        }

        static void Save() => File.WriteAllLines(filePath,
            ints.Select(p => "int\t" + p.Key + "\t" + p.Value).Concat(strings.Select(p => "string\t" + p.Key + "\t" + p.Value)));
    }
}
