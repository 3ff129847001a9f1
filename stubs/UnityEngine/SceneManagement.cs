// Stand-in for the Unity engine (not Unity): the build list's scenes, made by the host's builder.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The host's builder: makes the objects of the scene at a build index.</summary>
        public static Action<int> builder;

        static int active;
        static int? pending;

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active };
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        internal static void EndOfFrame()
        {
            if (pending is int index)
            {
                pending = null;
                PlayerLoop.Clear();
                active = index;
                builder(index);
            }
        }
    }
}
