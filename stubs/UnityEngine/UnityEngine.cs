// Stand-in for the Unity engine, not Unity: the members that the scripts of src/ call, and the least
// that lets the example and the tests play the engine's part (the player loop, saved keys, quitting).
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        class Routine
        {
            public string name;
            public IEnumerator body;
            public float resumeAt;
        }

        readonly List<Routine> routines = new List<Routine>();
        bool started;

        // Runs the named method of the script up to its first yield; StopCoroutine(name) stops it.
        public void StartCoroutine(string methodName)
        {
            var routine = new Routine { name = methodName, body = (IEnumerator)Call(methodName) };
            routines.Add(routine);
            Resume(routine);
        }

        public void StopCoroutine(string methodName)
        {
            routines.RemoveAll(routine => routine.name == methodName);
        }

        internal void Begin()
        {
            if (!started)
            {
                started = true;
                Call("Start");
            }
        }

        // One frame: Update, then the coroutines whose wait is over.
        internal void Frame()
        {
            Call("Update");
            foreach (var routine in routines.ToArray())
            {
                if (routines.Contains(routine) && routine.resumeAt <= PlayerLoop.time)
                {
                    Resume(routine);
                }
            }
        }

        void Resume(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            var wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = PlayerLoop.time + (wait == null ? 0 : wait.seconds);
        }

        // As in Unity, Start, Update and coroutines may be private: they are found by name.
        object Call(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method == null ? null : method.Invoke(this, null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // The player loop, on a clock of its own that the frames advance, so seconds of play run at once.
    public static class PlayerLoop
    {
        const float frameTime = 1f / 64;
        internal static float time;

        // Starts the script if it has not started, then plays its frames for the given seconds.
        public static void Play(MonoBehaviour script, float seconds)
        {
            script.Begin();
            for (float end = time + seconds; time < end; time += frameTime)
            {
                script.Frame();
            }
        }
    }

    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    // Saved keys, held in memory.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> keys = new Dictionary<string, string>();

        public static void SetString(string key, string value)
        {
            keys[key] = value;
        }

        public static bool HasKey(string key)
        {
            return keys.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            keys.Clear();
        }
    }

    public static class Application
    {
        // Set once the game has asked to quit.
        public static bool quitRequested { get; private set; }

        public static int loadedLevel
        {
            get { return SceneManager.activeIndex; }
        }

        public static void Quit()
        {
            quitRequested = true;
        }

        public static void LoadLevel(int index)
        {
            SceneManager.LoadScene(SceneManager.scenes[index]);
        }
    }
}
