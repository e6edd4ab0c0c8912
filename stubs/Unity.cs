// Stand-in for the Unity engine, which no registry serves: plain objects with only the members that
// the plug-in, its dynamic-skin library and the example's host part use. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object exists) => !(exists is null) && !exists.destroyed;

        /// <summary>Copies the object's hierarchy under parent and names the copy "(Clone)" as the engine does.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject clone = original.Copy();
            clone.name = original.name + "(Clone)";
            clone.transform.parent = parent;
            return clone;
        }

        /// <summary>The engine waits for the end of the frame; this stand-in destroys at once.</summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                gameObject.transform.parent = null;
            }
        }

        /// <summary>Calls a message such as Awake or Start, public or not, where the object has one.</summary>
        internal static void SendMessage(object target, string methodName)
        {
            target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
        }
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the new component's Awake and then its Start, as the engine does before the next frame.</summary>
        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T));
            component.gameObject = this;
            components.Add(component);
            SendMessage(component, "Awake");
            SendMessage(component, "Start");
            return component;
        }

        /// <summary>In hierarchy order, this object first.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!activeSelf && !includeInactive)
            {
                return;
            }
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(found, includeInactive);
            }
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name) { activeSelf = activeSelf };
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy().transform.parent = copy.transform;
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name { get => gameObject.name; set => gameObject.name = value; }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
            }
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class ScriptableObject : Object
    {
        /// <summary>Calls Awake on the new instance, as the engine does.</summary>
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            T instance = (T)Activator.CreateInstance(typeof(T));
            SendMessage(instance, "Awake");
            return instance;
        }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial { get; set; }
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public class Material : Object
    {
        public Shader shader { get; set; }
    }

    public class Shader : Object
    {
    }

    public class Mesh : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AnimationCurve
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    /// <summary>
    /// Reads the bundle placeholder: plain text, one asset name a line, the type taken from the
    /// extension (.mat, .mesh, .png, .prefab). A prefab line lists after " > " the names of the
    /// prefab's children. Each asset is made once and named after its file, as the engine names it.
    /// </summary>
    public class AssetBundle : Object
    {
        private readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static AssetBundle LoadFromStream(Stream stream)
        {
            AssetBundle bundle = new AssetBundle();
            StreamReader reader = new StreamReader(stream);
            for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
            {
                string[] parts = line.Split(new[] { " > " }, StringSplitOptions.None);
                string assetName = Path.GetFileNameWithoutExtension(parts[0].Replace('\\', '/'));
                Object asset;
                switch (Path.GetExtension(parts[0]))
                {
                    case ".mat": asset = new Material(); break;
                    case ".mesh": asset = new Mesh(); break;
                    case ".png": asset = new Sprite(); break;
                    default:
                        GameObject prefab = new GameObject(assetName);
                        foreach (string childName in parts.Skip(1))
                        {
                            new GameObject(childName).transform.parent = prefab.transform;
                        }
                        asset = prefab;
                        break;
                }
                asset.name = assetName;
                bundle.assets.Add(parts[0], asset);
            }
            return bundle;
        }

        public T LoadAsset<T>(string name) where T : Object => assets.TryGetValue(name, out Object asset) ? asset as T : null;
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off,
        On
    }
}

namespace UnityEngine.AddressableAssets
{
    /// <summary>The game's content by address. The host puts the game's assets here.</summary>
    public static class Addressables
    {
        public static readonly Dictionary<object, Object> assets = new Dictionary<object, Object>();

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key) where TObject : Object
        {
            assets.TryGetValue(key, out Object asset);
            return new AsyncOperationHandle<TObject>(asset as TObject);
        }
    }

    public struct AsyncOperationHandle<TObject>
    {
        private readonly TObject result;

        public AsyncOperationHandle(TObject result)
        {
            this.result = result;
        }

        public TObject WaitForCompletion() => result;
    }
}

namespace UnityEngine.Networking
{
    /// <summary>Only here so that the plug-in's using directive for this namespace resolves.</summary>
    public class NetworkBehaviour : MonoBehaviour
    {
    }
}
