using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
    /// <summary>
    /// What the missing scene files would hold: the root of each scene, the MainGame ground and wall,
    /// and the menu's objects whose start-up state is the opposite of a placeholder's, built when
    /// the scene loads. The blank placeholders fill in the rest; Prefabs fills the prefabs.
    /// </summary>
    public static class Scenes
    {
        static bool s_hooked;

        /// <summary>Points PlayerPrefs at the save folder, hooks the scene builder and loads "Load".</summary>
        public static void Start(string saveFolder)
        {
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.GetFullPath(saveFolder));
            if (!s_hooked)
            {
                UnityEngine.SceneManagement.SceneManager.sceneLoaded += Build;
                Resources.Prefabs = Prefabs.Make;
            }
            s_hooked = true;
            UnityEngine.SceneManagement.SceneManager.LoadScene("Load");
            FrameLoop.Step(1f / 30f);
        }

        static void Build(Scene scene, LoadSceneMode mode)
        {
            if (scene.name == "Load") FrameLoop.NewPlaceholder("LoadCanvas").AddComponent<LoadView>();
            else if (scene.name == "MainGame")
            {
                GameObject menu = FrameLoop.NewPlaceholder("MainMenu");
                menu.transform.SetParent(FrameLoop.NewPlaceholder("Canvas").transform, false);
                MainMenuView view = menu.AddComponent<MainMenuView>();
                view.m_skipBtn.gameObject.SetActive(false);
                view.m_btnBg.gameObject.SetActive(false);
                view.m_lockTips1.gameObject.SetActive(false);
                view.m_lockTips2.gameObject.SetActive(false);
                view.m_GetGunTips.gameObject.SetActive(true);
                view.m_GetSkinTips.gameObject.SetActive(true);
                new GameObject("Ground").AddComponent<PlantView>();
                new GameObject("Wall").AddComponent<WallView>();
            }
        }
    }
}
