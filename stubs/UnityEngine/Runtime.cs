// Stand-in for the Unity engine's runtime services (Time, Input, Screen, Camera, PlayerPrefs, Debug,
// Application, QualitySettings) and for the phone's sign-in and leaderboard service behind Social.
// Not Unity: only what the game's scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Fixed at one frame of Application.targetFrameRate, 60 when unset.</summary>
        public static float deltaTime => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
        public static float time;
    }

    public static class Input
    {
        internal static bool down;
        public static Vector3 mousePosition;

        /// <summary>True in the frame of the host's touch.</summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
    }

    public static class Screen
    {
        public static int width = 1080, height = 2340;
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The enabled camera of the active object tagged MainCamera.</summary>
        public static Camera main => Engine.All()
            .Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>For an orthographic camera centred on its position.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x / Screen.width - 0.5f) * 2 * orthographicSize * Screen.width / Screen.height,
                p.y + (position.y / Screen.height - 0.5f) * 2 * orthographicSize, p.z + position.z);
        }
    }

    /// <summary>Kept in a plain-text key=value file, written at each Set.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string path;

        internal static void Load(string prefsPath)
        {
            path = prefsPath;
            values.Clear();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path).Where(l => l.Contains('=')))
                {
                    values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
            }
        }

        public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static string GetString(string key) => values.TryGetValue(key, out string value) ? value : "";

        public static void SetString(string key, string value)
        {
            values[key] = value;
            File.WriteAllLines(path, values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static string temporaryCachePath =>
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-cache")).FullName;

        public static void OpenURL(string url) => Console.WriteLine("[open url] " + url);
    }

    /// <summary>The local player of the sign-in stand-in.</summary>
    public class LocalUser
    {
        public bool authenticated;

        /// <summary>Signs the local player in and calls back true.</summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }

    /// <summary>Sign-in and leaderboard stand-in: a best score per board, kept in memory.</summary>
    public static class Social
    {
        public static LocalUser localUser = new LocalUser();
        internal static readonly Dictionary<string, long> boards = new Dictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            boards[board] = Math.Max(score, boards.GetValueOrDefault(board));
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> board in boards)
            {
                Console.WriteLine($"[leaderboard] '{board.Key}' best {board.Value}");
            }
        }
    }
}
