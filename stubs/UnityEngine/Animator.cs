// Stand-in for the Unity engine (not Unity's code): the Animator with integer parameters, states
// and animation events, and audio that logs what it plays.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string name;
        public bool IsName(string name) => this.name == name;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        Dictionary<string, int> ints = new Dictionary<string, int>();
        string state;
        // Set by the host: which value of param enters which state, and the event a state sends.
        internal string param;
        internal Dictionary<int, string> states = new Dictionary<int, string>();
        internal Dictionary<string, string> events = new Dictionary<string, string>();

        public void SetInteger(string name, int value) => ints[name] = value;
        public int GetInteger(string name) => ints.TryGetValue(name, out var v) ? v : 0;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { name = state };

        // Runs once a frame while time and the animator move.
        internal void Step()
        {
            if (param == null || speed * Time.deltaTime == 0) return;
            states.TryGetValue(GetInteger(param), out var next);
            if (next == state) return;
            state = next;
            if (next != null && events.TryGetValue(next, out var message)) gameObject.SendMessage(message);
        }

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.ints = new Dictionary<string, int>(ints);
            return copy;
        }
    }

    public class AudioClip : Object
    {
        internal float length = 2;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float until;

        public bool isPlaying => Engine.frameCount / 30f < until;
        public void Play()
        {
            until = Engine.frameCount / 30f + clip.length;
            Played(clip);
        }
        public void Stop() => until = 0;
        public void PlayOneShot(AudioClip clip, float volumeScale) => Played(clip);
        void Played(AudioClip played) => Debug.Log("sound " + gameObject.name + ": " + played.name);
    }
}
