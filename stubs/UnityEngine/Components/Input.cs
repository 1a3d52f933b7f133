// Stands in for the Unity engine: Input (nothing is pressed unless a test presses it), KeyCode and SystemInfo.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27, Mouse0 = 323 }

    public static class Input
    {
        static KeyCode pressed;
        static int downFrame = -2;
        /// <summary>Stand-in only: the key (or KeyCode.Mouse0 for a tap) goes down in the next frame and up in the one after.</summary>
        public static void Press(KeyCode key) { pressed = key; downFrame = Time.frameCount + 1; }

        public static Vector3 mousePosition => Vector3.zero;
        public static bool GetKeyDown(KeyCode key) => pressed == key && downFrame == Time.frameCount;
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => pressed == KeyCode.Mouse0 + button && downFrame + 1 == Time.frameCount;
    }

    public static class SystemInfo
    {
        // Stable for this machine and user, as the device's id is.
        public static string deviceUniqueIdentifier => Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant();
    }
}
