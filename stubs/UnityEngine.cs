// Stand-in for the Unity engine: objects, components and hierarchy, animators, layers and asset bundles.
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name { get; set; }

    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        GameObject copy = Copy(original);
        copy.name += "(Clone)";
        copy.transform.parent = parent;
        // Only Awake and OnEnable run here; Unity calls Start before the first frame, but this
        // stub never does.
        foreach (var behaviour in copy.GetComponentsInChildren<MonoBehaviour>()) behaviour.Wake();
        return copy;
    }

    static GameObject Copy(GameObject original)
    {
        var copy = new GameObject(original.name) { layer = original.layer };
        copy.SetActive(original.activeSelf);
        // This adds fresh components, so their fields keep default values; Unity copies serialized
        // fields into the clone.
        foreach (var component in original.components.Skip(1)) copy.Add(component.GetType());
        foreach (var child in original.transform.children) Copy(child.gameObject).transform.parent = copy.transform;
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal void Wake()
    {
        Call("Awake");
        Call("OnEnable");
    }

    internal void Call(string method) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
}

public class Behaviour : Component
{
    public bool enabled { get; set; } = true;
}

public class MonoBehaviour : Behaviour { }

public class Renderer : Component
{
    public bool enabled { get; set; } = true;
}

public class MeshRenderer : Renderer { }

public class SkinnedMeshRenderer : Renderer { }

public class Animator : Behaviour
{
    readonly Dictionary<string, object> parameters = [];
    public void SetBool(string name, bool value) => parameters[name] = value;
    public void SetFloat(string name, float value) => parameters[name] = value;
    public bool GetBool(string name) => parameters.GetValueOrDefault(name) is true;
    public float GetFloat(string name) => parameters.GetValueOrDefault(name) as float? ?? 0;
}

public class Transform : Component
{
    internal readonly List<Transform> children = [];
    Transform parentTransform;

    public Transform parent
    {
        get => parentTransform;
        set
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }
    }

    /// <summary>
    /// This matches direct children by name only; Unity also accepts slash-separated paths.
    /// </summary>
    public Transform Find(string name) => children.Find(child => child.gameObject.name == name);
}

public class GameObject : Object
{
    internal readonly List<Component> components = [];

    public GameObject(string name)
    {
        this.name = name;
        Add(typeof(Transform));
    }

    public Transform transform => (Transform)components[0];
    public int layer { get; set; }
    public bool activeSelf { get; private set; } = true;
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => [.. InChildren(includeInactive).OfType<T>()];

    IEnumerable<Component> InChildren(bool includeInactive) => activeSelf || includeInactive
        ? components.Concat(transform.children.SelectMany(child => child.gameObject.InChildren(includeInactive)))
        : [];

    public T AddComponent<T>() where T : Component
    {
        Component component = Add(typeof(T));
        component.Wake();
        return (T)component;
    }

    internal Component Add(Type type)
    {
        var component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName)
    {
        // A name that no component defines is skipped silently; Unity by default logs an error
        // when nothing receives the message.
        foreach (var component in components) component.Call(methodName);
    }
}

public static class LayerMask
{
    static readonly string[] names = ["Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Enemies"];
    public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
}

public class AssetBundle
{
    string[] lines;

    /// <summary>
    /// This reads a text listing, not a built bundle; a missing file gives null, as in Unity.
    /// </summary>
    public static AssetBundle LoadFromFile(string path) => File.Exists(path) ? new() { lines = File.ReadAllLines(path) } : null;

    public T LoadAsset<T>(string name) where T : Object
    {
        int start = Array.IndexOf(lines, name);
        if (start < 0) return null;
        var root = new GameObject(Path.GetFileNameWithoutExtension(name));
        foreach (var line in lines.Skip(start + 1).TakeWhile(line => line.Contains(':')))
        {
            string[] fields = line.Split(':');
            GameObject gameObject = Find(root, fields[0].TrimStart('-'));
            gameObject.SetActive(!fields[0].StartsWith('-'));
            foreach (var type in fields[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
                gameObject.Add(AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(type)).First(found => found != null));
        }
        return root as T;
    }

    static GameObject Find(GameObject root, string path)
    {
        if (path == "") return root;
        int slash = path.LastIndexOf('/');
        Transform parent = Find(root, slash < 0 ? "" : path[..slash]).transform;
        string name = path[(slash + 1)..];
        return parent.Find(name)?.gameObject ?? new GameObject(name) { transform = { parent = parent } };
    }
}
