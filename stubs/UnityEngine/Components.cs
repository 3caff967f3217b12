// Stand-in for the Unity engine: the built-in components and services that the game's scripts call.
// There is no renderer and no sound device: sprites and clips are named blank placeholders.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Moves the object this far each second.
        /// </summary>
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
    }

    /// <summary>
    /// A trigger circle about its object's position.
    /// </summary>
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public bool flipX;
        public bool flipY;
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Plays nothing: there is no sound device.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The camera of the object tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>(); }
        }

        /// <summary>
        /// Screen coordinates are world coordinates here.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public static class Input
    {
        /// <summary>
        /// Where the host put the mouse.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        /// <summary>
        /// True in the one frame in which the host pressed that button name.
        /// </summary>
        public static bool GetButtonDown(string buttonName)
        {
            return Engine.IsPressed(buttonName);
        }

        /// <summary>
        /// The host drives no axis, so every axis rests at 0.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            return 0f;
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return 0.02f; }
        }

        /// <summary>
        /// Seconds since the program started.
        /// </summary>
        public static float time { get; internal set; }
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
        public static void Quit()
        {
            Engine.Quitting = true;
        }
    }
}
