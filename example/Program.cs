// The host's part: the mod loader creates the plug-in, the game spawns a jester and its puppet fires animation events.
using PuppetJester;
using UnityEngine;

// AddComponent runs the plug-in's Awake and OnEnable at once in the stub, before Plugin.Visuals is
// read below.
new GameObject("PuppetJester").AddComponent<Plugin>();
// Passing true also lists renderers on inactive objects inside the puppet.
foreach (var renderer in Plugin.Visuals.GetComponentsInChildren<Renderer>(true))
    Console.WriteLine($"puppet renderer {renderer.gameObject.name}: layer {renderer.gameObject.layer}");

GameObject prefab = AssetBundle.LoadFromFile(Path.Combine(AppContext.BaseDirectory, "jester.bundle")).LoadAsset<GameObject>("assets/prefabs/jester.prefab");
JesterAI jester = GameObject.Instantiate(prefab, null).GetComponent<JesterAI>();
// Start is called by hand because the stub's Instantiate runs only Awake and OnEnable.
jester.Start();

Transform mesh = jester.transform.Find("MeshContainer");
GameObject old = mesh.Find("OldAnimContainer").gameObject;
Console.WriteLine($"jester renderer hidden: {!mesh.Find("JesterBody").GetComponent<Renderer>().enabled}");
Console.WriteLine($"old container: {old.name}, animator on: {old.GetComponent<Animator>().enabled}, metarig on: {old.transform.Find("metarig").gameObject.activeSelf}");
Console.WriteLine($"jester animator is the puppet's: {jester.creatureAnimator == mesh.Find("AnimContainer").GetComponent<Animator>()}");
Console.WriteLine($"grab point: {jester.grabBodyPoint.gameObject.name}, head target: {jester.headRigTarget.gameObject.name}");

// The events default to PlayAudio1; a first argument such as "StopParticle,Footstep" sends each
// name in turn, and the stub drops any name that no component defines.
foreach (var animationEvent in (args.Length > 0 ? args[0] : "PlayAudio1").Split(','))
    jester.creatureAnimator.gameObject.SendMessage(animationEvent);
// Played holds only the events that reached the old model's behaviour, in the order they arrived.
Console.WriteLine($"played: {string.Join(", ", old.GetComponent<PlayAudioAnimationEvent>().Played)}");
