// Stand-in for Unity's UI, audio and event types (UnityEngine.UI, UnityEngine.Audio,
// UnityEngine.Events): they hold what the scripts set; sound plays as a printed line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Audio;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke() { foreach (UnityAction call in calls.ToList()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class ScrollRect : Behaviour { }
}

namespace UnityEngine
{
    /// <summary>Blank sound: a name only.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool playOnAwake = true;
        public AudioMixerGroup outputAudioMixerGroup;
        float playingUntil = -1f;

        /// <summary>A clip plays for half a second of unscaled time.</summary>
        public bool isPlaying { get { return Engine.realTime < playingUntil; } }

        public void Play()
        {
            playingUntil = Engine.realTime + 0.5f;
            Console.WriteLine("Sound: " + clip?.name + (outputAudioMixerGroup == null ? "" : " (" + outputAudioMixerGroup.name + ")"));
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
        public AudioMixerGroup(string name) { this.name = name; }
    }

    public class AudioMixer : Object
    {
        readonly AudioMixerGroup[] groups;
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public AudioMixer(string name, params string[] groupNames)
        {
            this.name = name;
            groups = groupNames.Select(g => new AudioMixerGroup(g)).ToArray();
        }

        public AudioMixerGroup[] FindMatchingGroups(string subPath) { return groups.Where(g => g.name.StartsWith(subPath)).ToArray(); }

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            // Any name is stored and true returned, while Unity returns false for a parameter the
            // mixer does not expose.
            return true;
        }

        /// <summary>
        /// Gives false for a name never set here, where Unity reads any exposed parameter's current
        /// value.
        /// </summary>
        public bool GetFloat(string name, out float value) { return parameters.TryGetValue(name, out value); }
    }
}
