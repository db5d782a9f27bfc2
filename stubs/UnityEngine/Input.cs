// Stand-in of the Unity engine: Input, fed by the host before a frame (keys down and axes last one frame).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Only the keys that the game reads.
    public enum KeyCode
    {
        Space = 32
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        private static readonly Dictionary<string, KeyCode> keyNames = new Dictionary<string, KeyCode>
        {
            { "space", KeyCode.Space }
        };

        public static Vector3 mousePosition { get; set; }

        // Unity's key name ("space") or a KeyCode name ("Space").
        public static KeyCode ParseKey(string name)
        {
            KeyCode key;
            string lower = name.Trim().ToLowerInvariant();
            if (keyNames.TryGetValue(lower, out key))
            {
                return key;
            }
            if (Enum.TryParse(name.Trim(), true, out key))
            {
                return key;
            }
            throw new ArgumentException("Input Key named: " + name + " is unknown");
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
