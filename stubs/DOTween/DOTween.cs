// Stand-in for DOTween's entry points (DOTween.Sequence, DOTween.To, the Ease curves, the getter and
// setter delegates): tweens run on the Unity stand-in's clock, advanced once a frame by
// UnityEngine.FrameLoop.Tweens with the scaled Time.deltaTime; a tween starts on the frame after the
// one it was made in.
using System;
using System.Collections.Generic;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    using DG.Tweening.Core;

    public delegate void TweenCallback();

    // OutQuad is DOTween's default ease for tweeners; sequences default to Linear.
    public enum Ease { Linear, InSine, OutSine, OutQuad, OutBack }

    public static class DOTween
    {
        static readonly List<Tween> s_tweens = new List<Tween>();

        static DOTween() { UnityEngine.FrameLoop.Tweens += Update; }

        public static Sequence Sequence() { return new Sequence(); }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return To(null, getter, setter, endValue, duration);
        }

        // The float tween of a shortcut: its target is the component the shortcut was called on.
        internal static Tweener To(UnityEngine.Object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = getter();
                return p => setter(from + (endValue - from) * p);
            });
        }

        internal static void Add(Tween t) { s_tweens.Add(t); }

        internal static int Pause(UnityEngine.Object target)
        {
            int n = 0;
            foreach (Tween t in s_tweens)
                if (t.m_playing && !t.m_killed && !t.m_inSequence && ReferenceEquals(t.m_target, target)) { t.m_playing = false; n++; }
            return n;
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.OutQuad: return t * (2f - t);
                case Ease.OutBack:
                    const float s = 1.70158f;
                    t -= 1f;
                    return t * t * ((s + 1f) * t + s) + 1f;
                default: return t;
            }
        }

        // Tweens made during this frame (Time.frameCount) wait for the next one.
        static void Update()
        {
            float dt = UnityEngine.Time.deltaTime;
            int frame = UnityEngine.Time.frameCount;
            foreach (Tween t in s_tweens.ToArray())
            {
                if (t.m_killed || t.m_inSequence || !t.m_playing || t.m_frame == frame) continue;
                try { t.Advance(dt); }
                catch (Exception e) { t.m_killed = true; UnityEngine.Debug.LogError("DOTween: " + e); }
            }
            s_tweens.RemoveAll(t => t.m_killed || t.m_inSequence);
        }
    }
}
