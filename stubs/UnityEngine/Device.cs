// Stand-in for the Unity engine's device side: scenes, screen, input, camera and the log. What a
// device would show is printed as one line on standard output; input is what the host says is held.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// The scene last asked for.
        /// </summary>
        public static string loadedLevelName { get; private set; }

        /// <summary>
        /// Set while a scene is asked for and not yet built; the host builds it after the frame.
        /// </summary>
        public static bool isLoadingLevel { get; set; }

        public static void LoadLevel(string name)
        {
            Console.WriteLine("scene loaded: " + name);
            loadedLevelName = name;
            isLoadingLevel = true;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("URL opened: " + url);
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
        public static int width = 1024;
        public static int height = 768;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum DeviceType
    {
        Unknown,
        Handheld,
        Console,
        Desktop
    }

    /// <summary>
    /// This machine is a desktop.
    /// </summary>
    public static class SystemInfo
    {
        public static string deviceModel
        {
            get { return Environment.MachineName; }
        }

        public static DeviceType deviceType
        {
            get { return DeviceType.Desktop; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum KeyCode
    {
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow,
        Space,
        JoystickButton0,
        E,
        T,
        Z
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>
    /// The host says what is held each frame; a key is down or up when that differs from the frame
    /// before.
    /// </summary>
    public static class Input
    {
        private static HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        private static bool mouseHeld;
        private static bool mouseHeldBefore;

        public static Vector3 mousePosition { get; set; }

        public static Touch[] touches { get; set; } = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static void Hold(IEnumerable<KeyCode> keys, bool mouseButton)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
            mouseHeldBefore = mouseHeld;
            mouseHeld = mouseButton;
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !heldBefore.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return !held.Contains(key) && heldBefore.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseHeld && !mouseHeldBefore;
        }
    }

    /// <summary>
    /// An orthographic camera: orthographicSize is half the screen's height in world units.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                GameObject[] cameras = GameObject.FindGameObjectsWithTag("MainCamera");
                return cameras.Length == 0 ? null : cameras[0].GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float unitsPerPixel = 2f * orthographicSize / Screen.height;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (point.x - Screen.width / 2f) * unitsPerPixel, centre.y + (point.y - Screen.height / 2f) * unitsPerPixel, point.z);
        }
    }
}
