// Stand-in for the Unity player loop: holds the open scene's objects, runs Start once and Update
// each frame on the components of active objects, resumes coroutines whose WaitForSeconds has run
// out, and loads scenes through a builder that the program hands in.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        // Builds the named scene's objects; the program sets it, as Unity reads a saved scene.
        public static Action<string> sceneBuilder;
        internal static string pendingLevel;
        // Time in whole microseconds, so that five frames of 0.02 s are exactly 0.1 s.
        static long now;
        internal static List<(MonoBehaviour owner, IEnumerator routine, long resumeAt)> coroutines = new List<(MonoBehaviour, IEnumerator, long)>();

        public static void LoadScene(string name)
        {
            pendingLevel = null;
            objects.Clear();
            coroutines.Clear();
            sceneBuilder(name);
            StartAll();
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            now += Microseconds(deltaTime);
            StartAll();
            foreach (var component in ActiveComponents())
            {
                Call(component, "Update");
            }
            var due = coroutines.FindAll(c => c.resumeAt <= now);
            coroutines.RemoveAll(c => c.resumeAt <= now);
            foreach (var c in due)
            {
                Resume(c.owner, c.routine);
            }
            if (pendingLevel != null)
            {
                LoadScene(pendingLevel);
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((owner, routine, now + Microseconds((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        static void StartAll()
        {
            foreach (var component in ActiveComponents().Where(c => !c.started))
            {
                component.started = true;
                Call(component, "Start");
            }
        }

        static List<Component> ActiveComponents() => objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();

        static long Microseconds(float seconds) => (long)Math.Round(seconds * 1e6);

        static void Call(Component component, string method)
        {
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }
}
