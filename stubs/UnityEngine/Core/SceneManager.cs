// Stands in for the Unity engine: UnityEngine.SceneManagement (scene loads hand on to the host's scene table).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool isLoaded => name != null;
        public bool IsValid() => name != null;
    }

    public static class SceneManager
    {
        /// <summary>The host's scene table: called with the scene's name after the old scene's objects are gone.</summary>
        public static Action<string> sceneLoader;
        /// <summary>Scene names by build index, for LoadScene(int).</summary>
        public static List<string> buildScenes = new List<string>();
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        static string active;
        static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> pending = new List<(string, LoadSceneMode, AsyncOperation)>();

        public static Scene GetActiveScene() => new Scene { name = active, buildIndex = buildScenes.IndexOf(active) };
        public static void SetActiveSceneName(string name) => active = name;
        public static int sceneCount => active == null ? 0 : 1;

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => pending.Add((sceneName, mode, null));
        public static void LoadScene(int sceneBuildIndex) => LoadScene(buildScenes[sceneBuildIndex]);
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            pending.Add((sceneName, mode, op));
            return op;
        }

        /// <summary>At the start of a frame: the loads asked for since the last one.</summary>
        internal static void LoadPending()
        {
            var asked = pending.ToArray();
            pending.Clear();
            foreach (var (name, mode, op) in asked)
            {
                if (mode == LoadSceneMode.Single)
                {
                    foreach (GameObject g in Engine.objects.ToArray())
                        if (g.transform.parent == null && !g.keep && !g.destroyed) Engine.DestroyNow(g);
                    active = name;
                    Time.LevelLoaded();
                }
                if (sceneLoader != null) Engine.Guard(() => sceneLoader(name));
                var scene = new Scene { name = name, buildIndex = buildScenes.IndexOf(name) };
                if (sceneLoaded != null) Engine.Guard(() => sceneLoaded(scene, mode));
                op?.Complete();
            }
        }

        internal static void ResetState() { active = null; pending.Clear(); }
    }
}
