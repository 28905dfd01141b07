// Stand-in for the BepInEx mod loader: the plug-in attribute and base class.
using System.Reflection;
using UnityEngine;

namespace BepInEx;

[AttributeUsage(AttributeTargets.Class)]
public class BepInPlugin(string GUID, string Name, string Version) : Attribute
{
    public string Name { get; } = Name;
}

public record ManualLogSource(string SourceName)
{
    public void LogInfo(object data) => Console.WriteLine($"[Info   :{SourceName}] {data}");
}

public record PluginInfo(string Location);

public class BaseUnityPlugin : MonoBehaviour
{
    /// <summary>
    /// This makes a new source on each access; BepInEx keeps one per plug-in.
    /// </summary>
    protected ManualLogSource Logger => new(GetType().GetCustomAttribute<BepInPlugin>().Name);
    protected PluginInfo Info => new(GetType().Assembly.Location);
}
