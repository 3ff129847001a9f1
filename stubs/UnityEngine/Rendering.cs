// Stand-in for the Unity engine (not Unity): sprites, animators and sound, kept for the host's screen.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A blank placeholder: only its name.</summary>
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite { get; set; }
        public int sortingOrder { get; set; }
    }

    public class Animator : Behaviour
    {
        /// <summary>Each parameter set, a trigger as true.</summary>
        public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }
    }

    /// <summary>No sound device here: Play makes no sound.</summary>
    public class AudioSource : Behaviour
    {
        public void Play()
        {
        }
    }
}
