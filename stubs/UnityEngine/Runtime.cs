// Plain stand-in for the rest of the Unity engine that the game's scripts call: input, time,
// screen, application, sound and animation. Art and sound are blank; nothing is drawn or played.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Texture2D : Object { }

    public class GUISkin : Object { }

    public class GUIStyle { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip, float volumeScale) { }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Animation : Component
    {
        /// <summary>The clip played last, so a screen dump can show a popup that slid in.</summary>
        public string lastPlayed;

        public void Play(string animation) { lastPlayed = animation; }
    }

    public enum KeyCode { Escape }

    /// <summary>Set by the host for each frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool button;
        internal static KeyCode? down, up;

        public static bool GetMouseButton(int index) { return index == 0 && button; }

        public static bool GetKeyDown(KeyCode key) { return down == key; }

        public static bool GetKeyUp(KeyCode key) { return up == key; }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime { get { return Engine.frameTime; } }
    }

    public static class Screen
    {
        public static int width = 800, height = 480, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        // The scene is replaced at the end of the frame.
        public static void LoadLevel(string name) { Engine.pendingScene = name; }

        public static void Quit()
        {
            if (!Engine.quit) Engine.Print("quit");
            Engine.quit = true;
        }

        // No browser here: the address is printed.
        public static void OpenURL(string url) { Engine.Print("open " + url); }
    }

    public static class QualitySettings
    {
        static int level = 3;

        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }

        public static int GetQualityLevel() { return level; }
    }

    public static class SystemInfo
    {
        /// <summary>A stable id of this machine.</summary>
        public static readonly string deviceUniqueIdentifier =
            Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
    }
}
