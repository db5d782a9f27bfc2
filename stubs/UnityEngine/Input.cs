// Stand-in of the Unity engine: Input, fed by the host before a frame (keys down and axes last one frame).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        private static readonly Dictionary<string, KeyCode> keyNames = new Dictionary<string, KeyCode>
        {
            { "space", KeyCode.Space }, { "escape", KeyCode.Escape }, { "return", KeyCode.Return },
            { "enter", KeyCode.Return }, { "tab", KeyCode.Tab }, { "backspace", KeyCode.Backspace },
            { "delete", KeyCode.Delete }, { "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow },
            { "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow },
            { "mouse 0", KeyCode.Mouse0 }, { "mouse 1", KeyCode.Mouse1 }, { "mouse 2", KeyCode.Mouse2 }
        };

        public static Vector3 mousePosition { get; set; }

        // Unity's key names ("space", "a", "1", "escape") or a KeyCode name ("Space").
        public static KeyCode ParseKey(string name)
        {
            KeyCode key;
            string lower = name.Trim().ToLowerInvariant();
            if (keyNames.TryGetValue(lower, out key))
            {
                return key;
            }
            if (lower.Length == 1 && lower[0] >= '0' && lower[0] <= '9')
            {
                return KeyCode.Alpha0 + (lower[0] - '0');
            }
            if (Enum.TryParse(name.Trim(), true, out key))
            {
                return key;
            }
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetKeyDown(string name)
        {
            return keysDown.Contains(ParseKey(name));
        }

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        // For the host: these hold for the next frame only.
        public static void SetKeyDown(KeyCode key)
        {
            keysDown.Add(key);
        }

        public static void SetKeyDown(string name)
        {
            keysDown.Add(ParseKey(name));
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            axes.Clear();
        }
    }
}
