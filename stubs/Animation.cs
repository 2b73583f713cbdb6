// Stand-in for Unity's legacy Animation: named states with time, speed, layer and wrap mode,
// clips with a length and events sent to the GameObject. No poses are computed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default, Once }
    public enum PlayMode { StopSameLayer, StopAll }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length;
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public void AddEvent(AnimationEvent e) => events.Add(e);
    }

    public class AnimationState
    {
        public float time;
        public float speed = 1;
        public int layer;
        public WrapMode wrapMode;
        public bool enabled;
        internal AnimationClip clip;
        public float length => clip ? clip.length : 0;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                // A name with no state gets a new empty state here, while Unity's indexer gives
                // null for an unknown name.
                if (!states.TryGetValue(name, out var state)) states[name] = state = new AnimationState();
                return state;
            }
        }

        public void AddClip(AnimationClip clip, string name) => this[name].clip = clip;
        public bool IsPlaying(string name) => this[name].enabled;
        public bool Play(string name) => Play(name, PlayMode.StopSameLayer);
        public bool Play(string name, PlayMode mode)
        {
            AnimationState state = this[name];
            foreach (var other in states.Values.Where(s => s != state && (mode == PlayMode.StopAll || s.layer == state.layer)))
            {
                other.enabled = false;
                other.time = 0;
            }
            state.enabled = true;
            // Play always reports true here, even with no clip, while Unity returns false when it
            // cannot play.
            return true;
        }
        /// <summary>
        /// CrossFade here is just Play at once, with no blending over time.
        /// </summary>
        public void CrossFade(string name) => Play(name);

        internal void Advance(float dt)
        {
            foreach (var state in states.Values.Where(s => s.enabled).ToList())
            {
                float from = state.time, to = from + dt * state.speed, length = state.length;
                if (length <= 0 || to < length) { state.time = to; Send(state, from, to, false); continue; }
                Send(state, from, length, true);
                if (state.wrapMode == WrapMode.Once) { state.enabled = false; state.time = 0; continue; }
                state.time = to % length;
                Send(state, 0, state.time, false);
            }
        }

        void Send(AnimationState state, float from, float to, bool toEnd)
        {
            if (!state.clip) return;
            foreach (var e in state.clip.events.Where(e => e.time >= from && (e.time < to || toEnd && e.time <= to)))
                gameObject.SendMessage(e.functionName);
        }

        internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            enabled = ((Animation)source).enabled;
            foreach (var pair in ((Animation)source).states)
                states[pair.Key] = new AnimationState { time = pair.Value.time, speed = pair.Value.speed, layer = pair.Value.layer, wrapMode = pair.Value.wrapMode, enabled = pair.Value.enabled, clip = pair.Value.clip };
        }
    }
}
