// Stand-in for DOTween's tween types: Tween, Tweener (one value from its start to an end value),
// Sequence (children in order, Insert at an absolute time, callbacks), and the chained settings
// (SetEase, OnComplete, Pause). A tween whose target has been destroyed stops without calling back.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal UnityEngine.Object m_target;
        internal float m_duration;
        internal Ease m_ease;
        internal float m_elapsed;
        internal bool m_playing = true;
        internal bool m_killed;
        internal bool m_inSequence;
        internal int m_frame;
        internal TweenCallback m_onComplete;

        internal Tween(UnityEngine.Object target, float duration, Ease ease)
        {
            m_target = target;
            m_duration = duration > 0f ? duration : 0f;
            m_ease = ease;
            m_frame = UnityEngine.Time.frameCount;
            DOTween.Add(this);
        }

        internal bool TargetGone { get { return !ReferenceEquals(m_target, null) && m_target == null; } }

        // Puts the tween in its state at local time t (0 .. duration); false when a target is gone.
        internal abstract bool Seek(float t);

        internal void Advance(float dt)
        {
            m_elapsed += dt;
            if (!Seek(m_elapsed < m_duration ? m_elapsed : m_duration)) { m_killed = true; return; }
            if (m_elapsed < m_duration) return;
            m_killed = true;
            Complete();
        }

        internal void Complete()
        {
            if (m_onComplete != null) m_onComplete();
        }
    }

    public class Tweener : Tween
    {
        readonly Func<Action<float>> m_startup;
        Action<float> m_apply;

        // startup reads the start value when the tween first runs and returns the setter of the eased progress.
        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> startup) : base(target, duration, Ease.OutQuad)
        {
            m_startup = startup;
        }

        internal override bool Seek(float t)
        {
            if (TargetGone) return false;
            if (m_apply == null) m_apply = m_startup();
            m_apply(t < m_duration ? DOTween.Evaluate(m_ease, t / m_duration) : 1f);
            return true;
        }
    }

    public sealed class Sequence : Tween
    {
        class Entry
        {
            public float m_start;
            public Tween m_tween;
            public TweenCallback m_callback;
            public bool m_done;
        }

        readonly List<Entry> m_entries = new List<Entry>();

        internal Sequence() : base(null, 0f, Ease.Linear) { }

        public Sequence Append(Tween t) { return Insert(m_duration, t); }

        public Sequence Insert(float atPosition, Tween t)
        {
            t.m_inSequence = true;
            Entry e = new Entry();
            e.m_start = atPosition;
            e.m_tween = t;
            Add(e, atPosition + t.m_duration);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            m_duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            Entry e = new Entry();
            e.m_start = m_duration;
            e.m_callback = callback;
            Add(e, m_duration);
            return this;
        }

        // Entries stay sorted by start time, in the order added among equal times.
        void Add(Entry e, float end)
        {
            int i = m_entries.Count;
            while (i > 0 && m_entries[i - 1].m_start > e.m_start) i--;
            m_entries.Insert(i, e);
            if (end > m_duration) m_duration = end;
        }

        // The sequence's own ease maps its time before the children see it.
        internal override bool Seek(float t)
        {
            bool end = t >= m_duration;
            float st = end ? m_duration : DOTween.Evaluate(m_ease, t / m_duration) * m_duration;
            for (int i = 0; i < m_entries.Count; i++)
            {
                Entry e = m_entries[i];
                if (e.m_done || st < e.m_start) continue;
                if (e.m_callback != null || e.m_tween.m_killed)
                {
                    e.m_done = true;
                    if (e.m_callback != null) e.m_callback();
                    continue;
                }
                float local = end ? e.m_tween.m_duration : st - e.m_start;
                if (!e.m_tween.Seek(local < e.m_tween.m_duration ? local : e.m_tween.m_duration)) return false;
                if (local < e.m_tween.m_duration) continue;
                e.m_done = true;
                e.m_tween.Complete();
            }
            return true;
        }
    }

    public static class TweenExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.m_ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.m_onComplete = action;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            t.m_playing = false;
            return t;
        }
    }
}
