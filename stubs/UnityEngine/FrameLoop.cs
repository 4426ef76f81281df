// Stand-in for Unity's player loop (stand-in only, no Unity counterpart): runs frames of a given
// length: posted main-thread work, Starts, Updates, due Invokes, tweens, deferred destroys, then a
// scene change if one was asked for.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class FrameLoop
    {
        class Pending
        {
            public MonoBehaviour target;
            public string method;
            public MethodInfo call;
            public float due;
            public float repeat;
        }

        static readonly List<Pending> s_invokes = new List<Pending>();
        static readonly List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<Action> s_posted = new List<Action>();

        /// <summary>Raised once a frame after the due Invokes; DOTween's stand-in advances its tweens here.</summary>
        public static event Action Tweens;

        /// <summary>Runs frames of the given length for the given number of seconds (unscaled).</summary>
        public static void Run(float seconds, float frame = 1f / 30f)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / frame));
            for (int i = 0; i < frames; i++) Step(frame);
        }

        /// <summary>Runs one frame of dt seconds.</summary>
        public static void Step(float dt)
        {
            Time.Advance(dt);
            Action[] posted;
            lock (s_posted) { posted = s_posted.ToArray(); s_posted.Clear(); }
            foreach (Action a in posted) Guard(a);

            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.AllObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_components)
                        if (c is MonoBehaviour && ((MonoBehaviour)c).m_awoken && ((MonoBehaviour)c).m_enabled) scripts.Add((MonoBehaviour)c);
            foreach (MonoBehaviour mb in scripts)
                if (!mb.m_started && Live(mb)) { mb.m_started = true; Lifecycle.Call(mb, "Start", null); }
            foreach (MonoBehaviour mb in scripts)
                if (mb.m_started && Live(mb)) Lifecycle.Call(mb, "Update", null);
            foreach (MonoBehaviour mb in scripts)
                if (mb.m_started && Live(mb)) Lifecycle.Call(mb, "LateUpdate", null);

            foreach (Pending p in s_invokes.ToArray())
            {
                if (!s_invokes.Contains(p) || p.due > Time.time) continue;
                if (p.target == null) { s_invokes.Remove(p); continue; }
                if (p.repeat > 0) p.due += p.repeat; else s_invokes.Remove(p);
                Lifecycle.Call(p.target, p.call, null);
            }

            if (Tweens != null) Guard(Tweens);

            foreach (KeyValuePair<Object, float> d in s_destroys.ToArray())
            {
                if (d.Value > Time.time) continue;
                s_destroys.Remove(d);
                d.Key.DestroyNow();
            }
            Input.EndFrame();
            UnityEngine.SceneManagement.SceneManager.ApplyPending();
        }

        static bool Live(MonoBehaviour mb) { return !mb.m_destroyed && mb.m_enabled && mb.gameObject.activeInHierarchy; }

        static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogError(e.ToString()); }
        }

        /// <summary>Every live object of the scene, inactive ones included, in the order they were made.</summary>
        public static IEnumerable<GameObject> SceneObjects() { return GameObject.AllObjects(); }

        /// <summary>Makes a blank placeholder object in the scene, standing in for a scene object that is not here.</summary>
        public static GameObject NewPlaceholder(string name) { return Placeholder.Make(name, true); }

        /// <summary>Makes a plain object outside the scene, a part of a prefab that is not here.</summary>
        public static GameObject NewPrefab(string name) { return new GameObject(name, false); }

        /// <summary>The app leaves the screen: the scripts of every active object receive OnApplicationPause(true).</summary>
        public static void Pause()
        {
            foreach (GameObject go in GameObject.AllObjects()) go.SendMessage("OnApplicationPause", true);
        }

        /// <summary>Queues work from any thread to run on the main thread during the next frame.</summary>
        public static void Post(Action a)
        {
            lock (s_posted) s_posted.Add(a);
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            s_destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            MethodInfo m = Lifecycle.Invokable(target, method);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called.");
                return;
            }
            Pending p = new Pending();
            p.target = target;
            p.method = method;
            p.call = m;
            p.due = Time.time + time;
            p.repeat = repeat;
            s_invokes.Add(p);
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            s_invokes.RemoveAll(p => ReferenceEquals(p.target, target) && (method == null || p.method == method));
        }
    }

    public static class Time
    {
        static float s_timeScale = 1f;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get { return s_timeScale; } set { s_timeScale = Math.Max(0f, value); } }

        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt * s_timeScale;
            time += deltaTime;
        }
    }
}
