/*
 * Checks the plug-in on the stub engine: the static constructor adds one Plugin before any test,
 * and each test builds its own jester from the text bundle and starts it when needed. The tests
 * then inspect the swapped model and the animator, or send animation events and read what the
 * model recorded.
 */
using PuppetJester;
using UnityEngine;
using Xunit;

// One class: the tests share the one loaded plug-in, its global patches and the static Plugin.Visuals.
public class PluginTests
{
    /// <summary>
    /// AddComponent wakes the plug-in immediately, so its setup has run before any test body.
    /// </summary>
    static PluginTests() => new GameObject("PuppetJester").AddComponent<Plugin>();

    /// <summary>
    /// Each call reloads the bundle and wakes the copy's active behaviours, so no two tests share a
    /// jester.
    /// </summary>
    static GameObject Jester() => GameObject.Instantiate(AssetBundle.LoadFromFile(Path.Combine(AppContext.BaseDirectory, "jester.bundle"))
        .LoadAsset<GameObject>("assets/prefabs/jester.prefab"), null);

    static JesterAI StartedJester()
    {
        JesterAI jester = Jester().GetComponent<JesterAI>();
        jester.Start();
        return jester;
    }

    [Fact]
    public void LoadingPutsEveryPuppetRendererOnTheEnemiesLayer()
    {
        Renderer[] renderers = Plugin.Visuals.GetComponentsInChildren<Renderer>(true);
        // Inactive objects count too; 8 is what the stub's LayerMask.NameToLayer returns for
        // "Enemies".
        Assert.Equal(2, renderers.Length);
        Assert.All(renderers, renderer => Assert.Equal(8, renderer.gameObject.layer));
    }

    [Fact]
    public void StartSwapsTheModelForThePuppet()
    {
        JesterAI jester = StartedJester();
        Transform mesh = jester.transform.Find("MeshContainer");
        GameObject old = mesh.Find("OldAnimContainer").gameObject;
        GameObject puppet = mesh.Find("AnimContainer").gameObject;
        Assert.False(mesh.Find("JesterBody").GetComponent<Renderer>().enabled);
        Assert.False(old.GetComponent<Animator>().enabled);
        Assert.False(old.transform.Find("metarig").gameObject.activeSelf);
        Assert.Same(puppet.GetComponent<Animator>(), jester.creatureAnimator);
        Assert.False(jester.creatureAnimator.GetBool("turningCrank") || jester.creatureAnimator.GetBool("poppedOut") || jester.creatureAnimator.GetBool("stunned"));
        Assert.Equal(1f, jester.creatureAnimator.GetFloat("CrankSpeedMultiplier"));
        Assert.Equal("GrabBodyPoint", jester.grabBodyPoint.gameObject.name);
        Assert.Equal("HeadTarget", jester.headRigTarget.gameObject.name);
        Assert.Equal(2, jester.skinnedMeshRenderers.Length);
    }

    [Fact]
    public void StartWithoutVisualsLeavesTheJesterAsItWas()
    {
        GameObject visuals = Plugin.Visuals;
        // With no visuals, the model stays under AnimContainer, and creatureAnimator stays null
        // because the stub copies no field values.
        Plugin.Visuals = null;
        try
        {
            JesterAI jester = StartedJester();
            Assert.NotNull(jester.transform.Find("MeshContainer").Find("AnimContainer").GetComponent<PlayAudioAnimationEvent>());
            Assert.Null(jester.creatureAnimator);
        }
        finally { Plugin.Visuals = visuals; }
    }

    [Fact]
    public void PuppetEventsPlayTheJestersOwnEffectsInOrder()
    {
        JesterAI jester = StartedJester();
        // Footstep has no receiver and is dropped, so the old model records the other two in send
        // order: StopParticle, then PlayAudio1.
        foreach (var name in new[] { "StopParticle", "Footstep", "PlayAudio1" })
            jester.creatureAnimator.gameObject.SendMessage(name);
        var played = jester.transform.Find("MeshContainer").Find("OldAnimContainer").GetComponent<PlayAudioAnimationEvent>().Played;
        Assert.Equal(["StopParticle", "PlayAudio1"], played);
    }

    [Fact]
    public void PuppetBesideAModelThatWasNotRenamedForwardsNothing()
    {
        Transform mesh = Jester().transform.Find("MeshContainer");
        // The jester is never started, so its model keeps the name AnimContainer and the puppet
        // placed beside it must record nothing there.
        GameObject.Instantiate(Plugin.Visuals, mesh).SendMessage("PlayAudio1");
        Assert.Empty(mesh.Find("AnimContainer").GetComponent<PlayAudioAnimationEvent>().Played);
    }
}
