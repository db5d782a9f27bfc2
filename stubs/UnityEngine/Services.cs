// Stand-in of the Unity engine: Time, Random, PlayerPrefs, Application, Screen and Debug.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void BeginFrame(float seconds)
        {
            frameCount++;
            deltaTime = seconds * timeScale;
        }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // Upper bound excluded; min when max <= min.
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }

        // Both bounds included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        public static float value
        {
            get { return generator.Next(0, (1 << 24) + 1) / (float)(1 << 24); }
        }
    }

    // Nothing is stored: every key reads as its default.
    public static class PlayerPrefs
    {
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return defaultValue;
        }
    }

    public static class Application
    {
        public static string productName { get; set; } = "ShopGame";

        private static string persistentPath;

        // The folder of the running program.
        public static string dataPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); }
        }

        // ~/.config/unity3d/<productName> unless set (tests point it at a fresh folder).
        public static string persistentDataPath
        {
            get
            {
                if (persistentPath != null)
                {
                    return persistentPath;
                }
                string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                string path = Path.Combine(Path.Combine(Path.Combine(home, ".config"), "unity3d"), productName);
                Directory.CreateDirectory(path);
                return path;
            }
            set { persistentPath = value; }
        }

        // Set once Quit has been called; the host stops when it sees it.
        public static bool quitCalled { get; private set; }

        public static void Quit()
        {
            foreach (MonoBehaviour behaviour in Engine.LiveBehaviours())
            {
                if (!behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
                {
                    Engine.SendMessage(behaviour, "OnApplicationQuit");
                }
            }
            quitCalled = true;
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 480; }
        }

        public static int height
        {
            get { return 320; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(message == null ? "Null" : message.ToString());
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message == null ? "Null" : message.ToString());
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }
}
