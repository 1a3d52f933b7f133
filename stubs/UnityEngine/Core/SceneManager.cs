// Stands in for the Unity engine: UnityEngine.SceneManagement (scene loads hand on to the host's scene table).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The host's scene table: called with the scene's name after the old scene's objects are gone.</summary>
        public static Action<string> sceneLoader;

        static string active;
        static readonly List<(string name, LoadSceneMode mode)> pending = new List<(string, LoadSceneMode)>();

        public static Scene GetActiveScene() => new Scene { name = active };
        public static void SetActiveSceneName(string name) => active = name;

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        /// <summary>Recorded; the next Engine.Frame() loads it first thing.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) => pending.Add((sceneName, mode));

        internal static void LoadPending()
        {
            var asked = pending.ToArray();
            pending.Clear();
            foreach (var (name, mode) in asked)
            {
                if (mode == LoadSceneMode.Single)
                {
                    foreach (GameObject g in Engine.objects.ToArray())
                        if (g.transform.parent == null && !g.keep && !g.destroyed) Engine.DestroyNow(g);
                    active = name;
                }
                if (sceneLoader != null) Engine.Guard(() => sceneLoader(name));
            }
        }

        internal static void ResetState() { active = null; pending.Clear(); }
    }
}
