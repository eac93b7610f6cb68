// Plain stand-in for the Unity engine: only the members that the mod, the game stand-in and the
// PieceManager replacement use. Nothing is rendered. As in Unity, adding a component or
// instantiating a GameObject calls each component's Awake (found by reflection, so a Harmony patch
// on it runs); an asset loaded from a bundle is not woken.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Copies the GameObject and each of its components, then wakes the copies.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name);

            foreach (Component component in original.m_components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.m_components.Add(clone);
            }

            foreach (Component component in copy.m_components)
            {
                Component.Wake(component);
            }

            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = AddAsset(type);
            Component.Wake(component);
            return component;
        }

        internal Component AddAsset(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            m_components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default;
        }

        /// <summary>
        /// The stand-in has no hierarchy, so this is the GameObject's own components of the type.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();

            foreach (Component component in m_components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }

            return found.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }

        internal static void Wake(Component component)
        {
            MethodInfo awake = component.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            if (awake != null)
            {
                awake.Invoke(component, null);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Light : Behaviour
    {
    }

    public class Sprite : Object
    {
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_loaded = new Dictionary<string, Shader>();

        public static Shader Find(string name)
        {
            s_loaded.TryGetValue(name, out Shader shader);
            return shader;
        }

        /// <summary>
        /// Makes a shader known by name, as the game's build or a bundle does.
        /// </summary>
        public static Shader Load(string name)
        {
            if (!s_loaded.TryGetValue(name, out Shader shader))
            {
                shader = new Shader { name = name };
                s_loaded.Add(name, shader);
            }

            return shader;
        }
    }

    public class Material : Object
    {
        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Shader shader { get; set; }
    }

    /// <summary>
    /// A bundle is text, one asset a line: "Material name shader" or "GameObject name Component...",
    /// each component by its class name; a line that starts with # is a comment.
    /// </summary>
    public class AssetBundle : Object
    {
        private readonly Dictionary<string, Object> m_assets = new Dictionary<string, Object>();

        public static AssetBundle LoadFromStream(Stream stream)
        {
            AssetBundle bundle = new AssetBundle();
            Dictionary<string, Type> components = new Dictionary<string, Type>();

            // The components that a bundle names are the engine's and the game's, both stood in for
            // in this assembly.
            foreach (Type type in typeof(Component).Assembly.GetTypes())
            {
                if (typeof(Component).IsAssignableFrom(type))
                {
                    components[type.Name] = type;
                }
            }

            using (StreamReader reader = new StreamReader(stream))
            {
                string line;

                while ((line = reader.ReadLine()) != null)
                {
                    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);

                    if (words.Length < 2 || line.StartsWith("#"))
                    {
                        continue;
                    }

                    if (words[0] == "Material")
                    {
                        bundle.m_assets[words[1]] = new Material(Shader.Load(words[2])) { name = words[1] };
                        continue;
                    }

                    GameObject prefab = new GameObject(words[1]);

                    for (int i = 2; i < words.Length; i++)
                    {
                        prefab.AddAsset(components[words[i]]);
                    }

                    bundle.m_assets[words[1]] = prefab;
                }
            }

            return bundle;
        }

        /// <summary>
        /// Null for a name that the bundle does not hold, or one of another type.
        /// </summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            m_assets.TryGetValue(name, out Object asset);
            return asset as T;
        }
    }

    public static class Debug
    {
        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("[Warning] " + message);
        }
    }
}
