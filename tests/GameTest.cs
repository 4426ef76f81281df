using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a fresh save folder, no scene objects, fresh singletons and statics, and the
/// console (Debug and the Android stand-in's lines) captured in m_out.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string m_save;
    protected readonly StringWriter m_out = new StringWriter();
    readonly TextWriter m_console;

    protected GameTest()
    {
        m_console = Console.Out;
        Console.SetOut(m_out);
        ClearWorld();
        m_save = Path.Combine(Path.GetTempPath(), "ballgame-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(m_save);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", m_save);
    }

    public void Dispose()
    {
        Console.SetOut(m_console);
        try { Directory.Delete(m_save, true); } catch (IOException) { }
    }

    /// <summary>Starts the game as player/ does and runs it until the menu is up.</summary>
    protected void Launch()
    {
        Player.Scenes.Start(m_save);
        Run(1.5f);
    }

    /// <summary>A new run of the game on the same save: the old scene and singletons go.</summary>
    protected void Restart()
    {
        ClearWorld();
        Launch();
    }

    /// <summary>What a new process would have: no scene objects, fresh singletons and statics.</summary>
    static void ClearWorld()
    {
        foreach (GameObject go in new List<GameObject>(FrameLoop.SceneObjects()))
            if (go.transform.parent == null) UnityEngine.Object.Destroy(go);
        FrameLoop.Step(0.01f);
        foreach (Type t in typeof(GameManager).Assembly.GetTypes())
            for (Type b = t.BaseType; b != null; b = b.BaseType)
                if (b.IsGenericType && b.GetGenericArguments()[0] == t)
                    foreach (FieldInfo f in b.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                        if (f.FieldType == t) f.SetValue(null, null);
        MainMenuView.m_this = null;
        MainMenuView.m_isFirst = true;
        AudioManager.m_isStop = false;
        ShopDiamondView.m_isLook = false;
        SplintView.m_ind = 0;
        MainGameView.m_colorInd = 0;
        Time.timeScale = 1;
        AndroidActivity.AnswerPurchasesPaid(false);
    }

    protected static void Run(float seconds) { FrameLoop.Run(seconds); }

    /// <summary>The first (or index-th) component of type T on an active object, as player/ finds it.</summary>
    protected static T Find<T>(int index = 0) where T : Component
    {
        int n = 0;
        foreach (GameObject go in FrameLoop.SceneObjects())
            if (go.activeInHierarchy)
                foreach (T c in go.GetComponents<T>())
                    if (n++ == index) return c;
        return null;
    }

    /// <summary>The target lands on the MainGame ground, as the engine's trigger would report it.</summary>
    protected static void Land(Component target) { Player.Program.Contact("OnTriggerEnter", Find<PlantView>(), target); }

    protected static GameManager Game { get { return Util.Singleton<GameManager>.Instance; } }

    protected static UserInfo User { get { return Util.Singleton<GameManager>.Instance.m_UserInfo; } }

    protected static MainMenuView Menu { get { return MainMenuView.m_this; } }

    /// <summary>The console lines printed since the test began (or since the last Clear).</summary>
    protected string Output { get { return m_out.ToString(); } }
}
