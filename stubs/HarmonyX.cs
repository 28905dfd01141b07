// Stand-in for HarmonyX's Harmony.CreateAndPatchAll(Assembly), which Lib.Harmony lacks.
using System.Reflection;

namespace HarmonyLib;

public static class HarmonyX
{
    extension(Harmony)
    {
        public static Harmony CreateAndPatchAll(Assembly assembly)
        {
            var harmony = new Harmony(assembly.GetName().Name);
            harmony.PatchAll(assembly);
            return harmony;
        }
    }
}
