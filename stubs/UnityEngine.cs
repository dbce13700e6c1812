// Stand-in for the Unity engine, which is not on these machines: only the members that the game's
// scripts, the example and the tests call, doing what Unity does with them. There is no renderer:
// GUI.DrawTexture prints what it would draw. Player.RunFrame is not Unity's: it plays the part of
// Unity's player loop. A panel under Resources is a text file naming its root object's components,
// one a line.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be cloned here, and the copy gets fresh components of the same
            // types with default fields. Unity clones any Object and copies its serialized field
            // values.
            GameObject source = (GameObject)(Object)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            foreach (Component component in source.components.Skip(1))
                copy.AddComponent(component.GetType());
            return (T)(Object)copy;
        }

        public static void Destroy(Object obj)
        {
            // Removes the object from the scene at once and takes only a GameObject. Unity accepts
            // any Object and destroys it after the current Update loop.
            Player.scene.Remove((GameObject)obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Player.scene.SelectMany(gameObject => gameObject.components).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object") : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            if (inScene)
                Player.scene.Add(this);
        }

        public Transform transform { get; private set; }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            // A prefab, outside the scene, gets no messages.
            if (Player.scene.Contains(this))
                Player.Send(component, "Awake");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Transform : Component
    {
        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add(routine);
        }
    }

    public class Camera : Behaviour
    {
        public float depth { get; set; }
        public bool orthographic { get; set; }
        public float nearClipPlane { get; set; }
        public float farClipPlane { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(float d, Vector3 a)
        {
            return new Vector3(d * a.x, d * a.y, d * a.z);
        }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public override string ToString()
        {
            return string.Format("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill, bool alphaBlend = true, float imageAspect = 0f)
        {
            // Unity draws nothing for a null texture.
            if (image != null)
                Console.WriteLine("DrawTexture " + image.name + " " + position);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These start at 960 by 540 here, not at the real window size that Unity reports.
        /// </summary>
        public static int width { get; private set; } = 960;
        public static int height { get; private set; } = 540;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // Takes effect at once in this stub. In Unity the new resolution applies at the end of
            // the current frame.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Mathf
    {
        public static float Sqrt(float f)
        {
            return (float)Math.Sqrt(f);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null)
                return null;
            Object asset;
            if (Path.GetExtension(file) == ".png")
            {
                // The PNG header's IHDR chunk holds the width and height from byte 16 on.
                byte[] header = File.ReadAllBytes(file);
                asset = new Texture2D(BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(20)));
            }
            else
            {
                GameObject prefab = new GameObject(Path.GetFileName(path), false);
                foreach (string componentName in File.ReadAllLines(file).Where(line => line.Trim() != ""))
                    prefab.AddComponent(typeof(Object).Assembly.GetType(componentName.Trim(), true));
                asset = prefab;
            }
            asset.name = Path.GetFileName(path);
            return asset as T;
        }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            // The level name is ignored here: a finished load only empties the scene. Unity loads
            // the named level.
            AsyncOperation operation = new AsyncOperation();
            Player.loads.Add(operation);
            return operation;
        }
    }

    /// <summary>
    /// Not Unity's: plays the part of Unity's player, which holds the scene and runs its frames.
    /// </summary>
    public static class Player
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();

        internal static void Send(Component component, string message)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>
        /// Runs one frame: Start to new behaviours, Update, the coroutines started in earlier frames,
        /// OnGUI; then the level loads advance, and one that is done takes the showing scene away.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> behaviours = scene.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToList();
            var waiting = behaviours.SelectMany(behaviour => behaviour.coroutines.Select(routine => (behaviour, routine))).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => behaviour.enabled && !behaviour.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => behaviour.enabled))
                Send(behaviour, "Update");
            foreach (var (behaviour, routine) in waiting)
            {
                AsyncOperation operation = routine.Current as AsyncOperation;
                // Only an AsyncOperation holds a coroutine back in this stub. Any other yielded
                // value, such as WaitForSeconds, resumes on the next frame, unlike Unity, which
                // waits out the time.
                if ((operation == null || operation.isDone) && !routine.MoveNext())
                    behaviour.coroutines.Remove(routine);
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => behaviour.enabled))
                Send(behaviour, "OnGUI");
            foreach (AsyncOperation load in loads.ToList())
            {
                // Progress grows 0.25 a frame whatever the deltaTime, so every load is done on its
                // fourth frame.
                load.progress = Math.Min(1f, load.progress + 0.25f);
                if (load.progress < 1f)
                    continue;
                load.isDone = true;
                loads.Remove(load);
                scene.Clear();
            }
        }
    }
}
