// Stand-in of the game engine (Unity): time, input, application, logging, saving to JSON, the
// attributes, yield instructions, and the 2D physics and drawing components. Drawing is not
// rebuilt: sprites are named blank placeholders and the camera only maps world to screen.
using System;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>
        /// This stub fixes the step at 1/60 and makes it read-only, while Unity defaults to 0.02
        /// seconds and lets scripts set it.
        /// </summary>
        public static float fixedDeltaTime => 1f / 60;
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string path = Engine.DataPath ?? Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "wave-survival");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // Ends the host's run.
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Input
    {
        // Set by the host: the cursor in screen pixels, (0, 0) bottom left.
        public static Vector3 mousePosition { get; set; }
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class GUI
    {
        public static void Label(Rect position, string text) => Engine.Labels.Add(text);
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            try
            {
                JsonConvert.PopulateObject(json, objectToOverwrite,
                    new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForSecondsRealtime : YieldInstruction { internal float seconds; public WaitForSecondsRealtime(float time) { seconds = time; } }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal System.Collections.IEnumerator routine;
        internal object wait;
        internal float until;
        internal int frame, step;
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public enum ForceMode2D { Force, Impulse }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;

        /// <summary>
        /// No mass is modelled here. Force adds the force times 1/60 to the velocity and Impulse
        /// adds the force itself, as for a body of mass 1, while Unity divides by the body's mass.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force * (mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime);
    }

    // Every pair of overlapping colliders gets the trigger messages.
    public class Collider2D : Behaviour
    {
        internal virtual float Radius => 0;
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        // The radius scales with the object.
        internal override float Radius => radius * Math.Max(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y));
    }

    // A named blank placeholder.
    public sealed class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public sealed class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true, blocksRaycasts = true;
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5;

        // The active camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.Live())
                    if (g.tag == "MainCamera" && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        // Orthographic, on a 1920x1080 screen.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float unit = 540 / orthographicSize;
            Vector3 d = position - transform.position;
            // The result's z is always 0 and the camera's rotation is ignored, while Unity gives
            // the distance from the camera as z.
            return new Vector3(960 + d.x * unit, 540 + d.y * unit, 0);
        }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}

namespace Unity.Jobs
{
    public interface IJob { void Execute(); }
}
