// Stand-in for Unity's Animator, audio, ParticleSystem and the UI Text and Slider.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        /// <summary>
        /// A parameter never set gives false with no message here; Unity also returns false but
        /// logs that the parameter does not exist.
        /// </summary>
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    /// <summary>Playing prints the clip's name and the listener's volume.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float pitch { get; set; } = 1f;

        public void Play() => Console.WriteLine("[sound] " + clip?.name + " (volume " + AudioListener.volume + ")");

        public void PlayDelayed(float delay) => Engine.Schedule(this, delay, Play);
    }

    public class ParticleSystem : Component { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Slider : Behaviour
    {
        float current;

        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public float value { get => current; set => current = Math.Clamp(value, minValue, maxValue); }
    }
}
