/*
 * Component that relays animation events to the game's PlayAudioAnimationEvent on the sibling
 * OldAnimContainer, which JesterPatch renamed and disabled. OnEnable finds that component through
 * the parent transform, and each public method calls the method of the same name on it. A relay
 * does nothing if no component was found. Unity animation events call methods by name, so renaming
 * a method here breaks any event that targets it.
 */
using UnityEngine;

namespace PuppetJester
{
    public class ZenlavioAnimationEventAudioTunnel : MonoBehaviour
    {
        /// <summary>
        /// Holds the old container's handler, and stays null when the lookup fails.
        /// </summary>
        private PlayAudioAnimationEvent eventBehaviour;

        private void OnEnable()
        {
            // Searches only the parent's direct children. JesterPatch renames the container before
            // Instantiate, so the name is already in place when this first runs on a fresh clone.
            Transform oldContainer = transform.parent?.Find("OldAnimContainer");

            PlayAudioAnimationEvent component = oldContainer?.GetComponent<PlayAudioAnimationEvent>();

            // Assigns only on success, so a later re-enable whose lookup fails keeps the
            // previously found handler.
            if (component != null)
            {
                eventBehaviour = component;
            }
        }

        /// <summary>
        /// Every relay checks for null because OnEnable may have found no handler, and an unguarded
        /// call would throw.
        /// </summary>
        public void PlayAudio1()
        {
            if (eventBehaviour != null)
            {
                eventBehaviour.PlayAudio1();
            }
        }

        public void PlayAudio1RandomClip()
        {
            if (eventBehaviour != null)
            {
                eventBehaviour.PlayAudio1RandomClip();
            }
        }

        public void PlayAudio2RandomClip()
        {
            if (eventBehaviour != null)
            {
                eventBehaviour.PlayAudio2RandomClip();
            }
        }

        public void PlayAudioB1()
        {
            if (eventBehaviour != null)
            {
                eventBehaviour.PlayAudioB1();
            }
        }

        public void PlayParticle()
        {
            if (eventBehaviour != null)
            {
                eventBehaviour.PlayParticle();
            }
        }

        public void PlayParticleWithChildren()
        {
            if (eventBehaviour != null)
            {
                eventBehaviour.PlayParticleWithChildren();
            }
        }

        public void StopParticle()
        {
            if (eventBehaviour != null)
            {
                eventBehaviour.StopParticle();
            }
        }

        public void PlayAudio1Oneshot()
        {
            if (eventBehaviour != null)
            {
                eventBehaviour.PlayAudio1Oneshot();
            }
        }

        public void PlayAudio2()
        {
            if (eventBehaviour != null)
            {
                eventBehaviour.PlayAudio2();
            }
        }

        public void PlayAudioB2()
        {
            if (eventBehaviour != null)
            {
                eventBehaviour.PlayAudioB2();
            }
        }

        public void PlayAudio2Oneshot()
        {
            if (eventBehaviour != null)
            {
                eventBehaviour.PlayAudio2Oneshot();
            }
        }

        public void PlayAudio3Oneshot()
        {
            if (eventBehaviour != null)
            {
                eventBehaviour.PlayAudio3Oneshot();
            }
        }

        public void StopAudio()
        {
            if (eventBehaviour != null)
            {
                eventBehaviour.StopAudio();
            }
        }

        public void PauseAudio()
        {
            if (eventBehaviour != null)
            {
                eventBehaviour.PauseAudio();
            }
        }

        public void PlayAudio1DefaultClip()
        {
            if (eventBehaviour != null)
            {
                eventBehaviour.PlayAudio1DefaultClip();
            }
        }

        public void OnAnimationEvent()
        {
            if (eventBehaviour != null)
            {
                eventBehaviour.OnAnimationEvent();
            }
        }

        /// <summary>
        /// Calls the old container's component, so what gets destroyed is decided there and not on
        /// this clone.
        /// </summary>
        public void DestroyObject()
        {
            if (eventBehaviour != null)
            {
                eventBehaviour.DestroyObject();
            }
        }
    }
}
