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

        public VideoClip clip { get; set; }
        public double time { get; private set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        /// <summary>Runs the clip on; at its end it stops and raises loopPointReached.</summary>
        internal void Advance(float deltaTime)
        {
            if (!isPlaying || clip == null)
            {
                return;
            }
            time += deltaTime;
            if (time >= clip.length)
            {
                time = clip.length;
                isPlaying = false;
                loopPointReached?.Invoke(this);
            }
        }
    }
}
