// Stand-in for Unity's Animation, Animator, AudioSource and ParticleSystem: they keep what was asked of them and do nothing else.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        internal string lastPlayed;
        internal bool playing;

        /// <summary>Plays the object's default clip; the stand-in has no clip, so only "playing" is kept.</summary>
        public bool Play()
        {
            playing = true;
            return true;
        }

        /// <summary>Keeps the name of the clip asked for; every clip name is taken as present.</summary>
        public bool Play(string animation)
        {
            lastPlayed = animation;
            playing = true;
            return true;
        }

        public void Stop() { playing = false; }
    }

    public class Animator : Behaviour
    {
        internal string state;
        float speedValue = 1f;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public float speed
        {
            get { return speedValue; }
            set { speedValue = value; }
        }

        public void Play(string stateName) { state = stateName; }

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }
    }

    public class AudioSource : Behaviour
    {
        internal AudioClip lastOneShot;
        internal float lastOneShotScale;
        float volumeValue = 1f;
        float pitchValue = 1f;

        // Kept within 0 to 1, as Unity does.
        public float volume
        {
            get { return volumeValue; }
            set { volumeValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
        }

        public float pitch
        {
            get { return pitchValue; }
            set { pitchValue = value; }
        }

        /// <summary>The track that Play starts; only kept.</summary>
        public AudioClip clip { get; set; }

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            lastOneShot = clip;
            lastOneShotScale = volumeScale;
        }
    }

    public class ParticleSystem : Component
    {
        internal bool playing;

        public void Play() { playing = true; }
    }
}
