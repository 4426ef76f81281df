// Stand-in for Unity's audio: AudioClip (a named blank asset) and AudioSource as plain state that
// records what it played, so tests can see the game's sounds.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        float m_volume = 1f;

        public AudioClip clip { get; set; }
        public float volume { get { return m_volume; } set { m_volume = Mathf.Clamp01(value); } }
        public bool loop { get; set; }

        /// <summary>Stand-in only: the names of the clips played, in order.</summary>
        [System.NonSerialized] public readonly List<string> played = new List<string>();

        public void Play()
        {
            if (clip == null) return;
            played.Add(clip.name);
        }

        public void Stop() { }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null) played.Add(clip.name);
        }
    }
}
