// Stand-in for Unity's sprites, sound and animation parts: Sprite, AudioClip, SpriteRenderer, Animator, AudioSource, ParticleSystem.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;

        // A 1x1 sprite: the box is the world scale, centred on the object.
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds { size = new Vector3(s.x, s.y, 0f) };
            }
        }
    }

    public class Animator : Behaviour
    {
        // Stand-in only: the last state played.
        public string state = "";
        internal Dictionary<string, List<string>> events = new Dictionary<string, List<string>>();
        internal Dictionary<string, bool> bools = new Dictionary<string, bool>();

        // Stand-in only: the animation-event functions the clip of that state calls, in order.
        public void AddEvents(string state, params string[] functions)
        {
            if (!events.TryGetValue(state, out List<string> list))
            {
                list = new List<string>();
                events[state] = list;
            }
            list.AddRange(functions);
        }

        // The state's events are sent on the next frame.
        public void Play(string stateName)
        {
            state = stateName;
            if (events.TryGetValue(stateName, out List<string> list) && list.Count > 0)
            {
                Engine.QueueEvents(this, list.ToArray());
            }
        }

        public void SetBool(string name, bool value) => bools[name] = value;


        internal override void EngineActivated() => Play("In");

        internal override void AfterCopy()
        {
            events = new Dictionary<string, List<string>>(events);
            bools = new Dictionary<string, bool>(bools);
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        string SoundName => clip != null ? clip.name : gameObject.name;

        public void Play()
        {
            Console.Out.WriteLine("sound: " + SoundName);
        }

        public void Stop()
        {
            Console.Out.WriteLine("sound stopped: " + SoundName);
        }
    }

    public class ParticleSystem : Component
    {
        // Stand-in only: how long one play lasts, and whether it plays when the object wakes or becomes active.
        public float duration = 1f;
        public bool playOnAwake = true;
        internal bool playing;
        internal double playStart;

        public bool isPlaying => playing && Engine.TimeNow < playStart + duration - 1e-6;

        public void Play()
        {
            playing = true;
            playStart = Engine.TimeNow;
        }

        internal override void EngineAwake() => EngineActivated();

        internal override void EngineActivated()
        {
            if (playOnAwake)
            {
                Play();
            }
        }
    }
}
