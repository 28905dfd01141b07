/*
 * Harmony postfix on JesterAI.Start that swaps the enemy's visible model for a copy of the prefab
 * loaded by Plugin. It hides the renderers under MeshContainer and renames and disables the
 * original animation container, which stays in place so its audio events remain reachable. It then
 * clones the prefab beside it and points the AI's animator, grab point, head target and renderer
 * arrays at the new hierarchy.
 */
using HarmonyLib;
using UnityEngine;

namespace PuppetJester.Patches
{
    using static Plugin;

    [HarmonyPatch(typeof(JesterAI), "Start")]
    internal class JesterPatch
    {
        static void Postfix(JesterAI __instance)
        {
            // Leaves the original model untouched when Plugin did not load a prefab.
            if (Visuals == null) return;

            foreach (Renderer skin in __instance.transform.Find("MeshContainer").gameObject.GetComponentsInChildren<Renderer>())
            {
                skin.enabled = false;
            }

            GameObject OldAnim = __instance.transform.Find("MeshContainer")?.Find("AnimContainer")?.gameObject;
            // ZenlavioAnimationEventAudioTunnel looks up this exact name to reach the old
            // container's audio events, so renaming it there requires renaming it here.
            OldAnim.name = "OldAnimContainer";

            OldAnim.GetComponent<Animator>().enabled = false;
            OldAnim.transform.Find("metarig")?.gameObject.SetActive(false);


            // Parenting to MeshContainer puts the clone where the old container was, under the
            // name the AI code used before.
            GameObject NewAnim = GameObject.Instantiate(Visuals, OldAnim.transform.parent);
            NewAnim.name = "AnimContainer";

            Animator animator = NewAnim.GetComponent<Animator>();
            // These parameters start the new animator in the resting state.
            animator.SetBool("turningCrank", false);

            animator.SetBool("poppedOut", false);
            animator.SetFloat("CrankSpeedMultiplier", 1.0f);
            animator.SetBool("stunned", false);

            // Let bundle's animator control
            __instance.creatureAnimator = animator;

            __instance.grabBodyPoint = NewAnim.transform.Find("metarig")?.Find("BoxContainer")?.Find("spine.004")?.Find("spine.005")?.Find("spine.006")?.Find("GrabBodyPoint");
            __instance.headRigTarget = NewAnim.transform.Find("Rig 1")?.Find("HeadRig")?.Find("HeadTarget");

            // Collected after the clone exists, so the arrays include the new model's renderers
            // alongside the hidden originals.
            __instance.skinnedMeshRenderers = __instance.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
            __instance.meshRenderers = __instance.gameObject.GetComponentsInChildren<MeshRenderer>();
        }
    }
}
