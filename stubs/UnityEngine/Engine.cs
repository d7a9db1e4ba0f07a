// Stand-in for the rest of the Unity engine that the scripts use: time, input, camera, screen,
// colliders, coroutine waits, sound, sprites, UI text, logging and quitting. Nothing is drawn or
// heard; whoever drives the player loop sets the input and reads the rest.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static int frameCount;

        public static float time { get { return frameCount * 0.02f; } }
        public static float deltaTime { get { return 0.02f; } }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // The driver of the loop sets the pointer, the button held, the keys down and the touches.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseButton;
        internal static bool wasHeld;
        public static HashSet<string> keys = new HashSet<string>();
        public static List<Touch> touches = new List<Touch>();

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKey(string name)
        {
            return keys.Contains(name);
        }

        // True only in the frame of the press or release.
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseButton && !wasHeld;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !mouseButton && wasHeld;
        }
    }

    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    // Orthographic: it sees 2 * orthographicSize units from the bottom of the screen to the top.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled)
                    {
                        return cam;
                    }
                }
                return null;
            }
        }

        float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 view = new Vector3((p.x - Screen.width / 2f) * UnitsPerPixel, (p.y - Screen.height / 2f) * UnitsPerPixel, p.z);
            return transform.position + transform.rotation * view;
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 view = transform.rotation.inverse * (p - transform.position);
            return new Vector3(view.x / UnitsPerPixel + Screen.width / 2f, view.y / UnitsPerPixel + Screen.height / 2f, view.z);
        }
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    // A box in x/y.
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        // Read by whoever drives the loop.
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
        public int fontSize;
    }
}

// Named by the scripts' using lines; nothing in it is used.
namespace UnityEngine.EventSystems
{
    internal class Unused
    {
    }
}

// Named by the scripts' using lines; nothing in it is used.
namespace UnityEngine.SceneManagement
{
    internal class Unused
    {
    }
}

// Named by the scripts' using lines; nothing in it is used.
namespace UnityEngine.UIElements
{
    internal class Unused
    {
    }
}
