// Stand-in for the Unity engine (not Unity): video clips and a player whose time runs on game time.
namespace UnityEngine.Video
{
    /// <summary>A blank placeholder: a name and a length.</summary>
    public class VideoClip : Object
    {
        public double length { get; }

        public VideoClip(string name, double length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;

        bool playing;

        public VideoClip clip { get; set; }
        public double time { get; private set; }

        public void Play()
        {
            playing = true;
        }

        public void Pause()
        {
            playing = false;
        }

        /// <summary>Runs the clip on; at its end it stops and raises loopPointReached.</summary>
        internal void Advance(float deltaTime)
        {
            if (!playing || clip == null)
            {
                return;
            }
            time += deltaTime;
            if (time >= clip.length)
            {
                time = clip.length;
                playing = false;
                loopPointReached?.Invoke(this);
            }
        }
    }
}
