// Stand-in for Unity's scene loading, not Unity: scenes are names, and each gets its build index
// in the order it is first loaded.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly List<string> scenes = new List<string>();
        internal static int activeIndex = -1;

        // Told of every load, a reload included.
        public static event Action<string> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            if (!scenes.Contains(sceneName))
            {
                scenes.Add(sceneName);
            }
            activeIndex = scenes.IndexOf(sceneName);
            if (sceneLoaded != null)
            {
                sceneLoaded(sceneName);
            }
        }
    }
}
