/*
 * BepInEx entry point that applies every Harmony patch in this assembly. It then loads the puppet
 * prefab from a bundle file next to the plugin DLL into the static Visuals field that JesterPatch
 * reads.
 */
using BepInEx;
using HarmonyLib;
using System.Reflection;
using UnityEngine;

namespace PuppetJester {
    public static class MyPluginInfo {
        public const string PLUGIN_GUID = "PuppetJester";
        public const string PLUGIN_NAME = "PuppetJester";
        public const string PLUGIN_VERSION = "1.0.0";
    }

    [BepInPlugin(MyPluginInfo.PLUGIN_GUID, MyPluginInfo.PLUGIN_NAME, MyPluginInfo.PLUGIN_VERSION)]
    public class Plugin : BaseUnityPlugin {
        /// <summary>
        /// Stays null until Awake has loaded it, and JesterPatch skips its swap while it is null.
        /// </summary>
        public static GameObject Visuals;
        void Awake() {
            Logger.LogInfo($"Plugin {MyPluginInfo.PLUGIN_GUID} is loaded!");
            Harmony.CreateAndPatchAll(Assembly.GetExecutingAssembly());

            string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Info.Location), "puppet.bundle");

            AssetBundle bundle = AssetBundle.LoadFromFile(path);

            Visuals = bundle.LoadAsset<GameObject>("assets/prefabs/puppet.prefab");

            // Passing true includes inactive children, so renderers disabled in the prefab also
            // get the Enemies layer.
            foreach (var r in Visuals.GetComponentsInChildren<Renderer>(true))
                r.gameObject.layer = LayerMask.NameToLayer("Enemies");
        }
    }
}
