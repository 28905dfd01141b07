// Stand-in for the game: the jester enemy, and the behaviour that plays its animation events' sounds and particles.
using System.Runtime.CompilerServices;
using UnityEngine;

public class JesterAI : MonoBehaviour
{
    public Animator creatureAnimator;
    public Transform grabBodyPoint, headRigTarget;
    public SkinnedMeshRenderer[] skinnedMeshRenderers;
    public MeshRenderer[] meshRenderers;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start() { }
}

public class PlayAudioAnimationEvent : MonoBehaviour
{
    public List<string> Played = [];
    /// <summary>
    /// This only records the caller's name, where the game's behaviour plays sounds and particles.
    /// </summary>
    void Play([CallerMemberName] string name = null) => Played.Add(name);
    public void PlayAudio1() => Play();
    public void PlayAudio1RandomClip() => Play();
    public void PlayAudio2RandomClip() => Play();
    public void PlayAudioB1() => Play();
    public void PlayParticle() => Play();
    public void PlayParticleWithChildren() => Play();
    public void StopParticle() => Play();
    public void PlayAudio1Oneshot() => Play();
    public void PlayAudio2() => Play();
    public void PlayAudioB2() => Play();
    public void PlayAudio2Oneshot() => Play();
    public void PlayAudio3Oneshot() => Play();
    public void StopAudio() => Play();
    public void PauseAudio() => Play();
    public void PlayAudio1DefaultClip() => Play();
    public void OnAnimationEvent() => Play();
    public void DestroyObject() => Play();
}
