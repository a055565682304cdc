// Stand-in for Unity's sound and animation components (UnityEngine.AudioSource, Animation): no real
// sound or pictures. A sound prints what it plays; clips keep time as the player's frames run.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        // Advances while playing, so the music's position can be carried to the next scene.
        public float time;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log(name + ".Play " + clip);
        }

        public void Stop()
        {
            isPlaying = false;
            time = 0;
            Debug.Log(name + ".Stop " + clip);
        }

        public void PlayOneShot(AudioClip oneShot) => Debug.Log(name + ".PlayOneShot " + oneShot);

        internal override void Advance(float deltaTime)
        {
            if (isPlaying) time += deltaTime;
        }
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1;
        public float time;
        internal bool playing;
        // Given by the player: a clip with a length ends there and sends its event method to the
        // scripts on its object; one without plays until stopped.
        internal float length;
        internal string endEvent;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        internal string current;

        public AnimationState this[string clip] =>
            states.TryGetValue(clip, out AnimationState state) ? state : states[clip] = new AnimationState { name = clip };

        public bool isPlaying => states.Values.Any(state => state.playing);

        public void Play() => Play(current ?? states.Keys.FirstOrDefault() ?? name);

        // A clip that is already playing goes on from where it is; the others stop.
        public void Play(string clip)
        {
            foreach (AnimationState other in states.Values.Where(state => state.name != clip)) Rewind(other);
            this[clip].playing = true;
            current = clip;
        }

        public void Stop()
        {
            foreach (AnimationState state in states.Values) Rewind(state);
        }

        static void Rewind(AnimationState state)
        {
            state.playing = false;
            state.time = 0;
        }

        internal override void Advance(float deltaTime)
        {
            foreach (AnimationState state in states.Values.Where(state => state.playing && state.length > 0).ToList())
            {
                state.time += deltaTime * state.speed;
                if (state.time >= state.length)
                {
                    Rewind(state);
                    gameObject.SendMessage(state.endEvent);
                }
            }
        }
    }
}
