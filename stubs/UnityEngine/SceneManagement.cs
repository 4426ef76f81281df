// Stand-in for UnityEngine.SceneManagement: loading a scene ends the current scene's root objects
// (except DontDestroyOnLoad ones) at the end of the frame and raises sceneLoaded; the scene content
// itself is built by whoever listens (the player), since the scene files are not here.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static string s_pending;
        static Scene s_active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return s_active; }

        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName); }

        public static void LoadSceneAsync(string sceneName) { s_pending = sceneName; }

        internal static void ApplyPending()
        {
            if (s_pending == null) return;
            string name = s_pending;
            s_pending = null;
            foreach (GameObject go in new List<GameObject>(GameObject.AllObjects()))
                if (go.transform.parent == null && !go.m_dontDestroy) go.DestroyNow();
            s_active = new Scene { name = name };
            if (sceneLoaded != null) sceneLoaded(s_active, LoadSceneMode.Single);
        }
    }
}
