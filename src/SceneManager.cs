public enum SCENE_TYPE
{
    SCENE_LOAD,
    SCENE_MAIN_GAME,
}

/// <summary>
/// Switches scenes through the engine. SceneTag tells the scene loaded now: "MainGame" or else the
/// first scene, "Load".
/// </summary>
public class SceneManager : Util.Singleton<SceneManager>
{
    public SCENE_TYPE SceneTag
    {
        get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainGame" ? SCENE_TYPE.SCENE_MAIN_GAME : SCENE_TYPE.SCENE_LOAD; }
    }

    public void LoadSceneAsync(string name)
    {
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(name);
    }
}
