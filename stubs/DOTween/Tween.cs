// Stand-in for DOTween (DG.Tweening): Tween, Tweener and Sequence, run on the engine clock by DOTween.Step.
// A tween reads its start value when it first runs, sets its target each step and calls its callbacks in order.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// DOTween's Ease also has the InOut curves and several more, which this stub lacks.
    /// </summary>
    public enum Ease
    {
        Linear, InSine, OutSine, InQuad, OutQuad, InCubic, OutCubic, OutQuart, InQuint, OutQuint,
        InExpo, OutExpo, OutCirc, InBack, OutBack, OutBounce
    }

    /// <summary>
    /// DOTween also has LoopType.Incremental, which this stub lacks.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    /// <summary>
    /// DOTween also has AutoPlaySequences and AutoPlayTweeners, which this stub lacks.
    /// </summary>
    public enum AutoPlay { None, All }

    /// <summary>
    /// This is the only rotate mode in the stub; DOTween also has Fast, FastBeyond360 and
    /// WorldAxisAdd.
    /// </summary>
    public enum RotateMode { LocalAxisAdd }

    public abstract class Tween
    {
        public object id;

        internal object target;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool isRelative;
        internal TweenCallback onComplete;

        internal Sequence parent;
        internal bool active = true;
        internal bool playing;
        internal bool started;
        internal float elapsed;

        internal Tween()
        {
            playing = DOTween.defaultAutoPlay == AutoPlay.All;
            DOTween.Add(this);
        }

        // One loop, delay left out.
        internal abstract float Duration { get; }

        // Sets the tween to its state at time (delay included), calling the callbacks passed on the way.
        // Returns true once the last loop has ended.
        internal abstract bool Goto(float time);

        // Puts the targets back at the start values, ready to run again.
        internal abstract void Rewind();

        // A nested tween runs its loops once the sequence reaches it; an endless one runs once.
        internal int Loops
        {
            get
            {
                if (loops == 0) return 1;
                if (loops < 0 && parent != null) return 1;
                return loops;
            }
        }

        // Delay and every loop; endless for loops -1.
        internal float FullDuration
        {
            get { return Loops < 0 ? float.PositiveInfinity : delay + Duration * Loops; }
        }

        internal bool RootActive
        {
            get
            {
                Tween t = this;
                while (t.parent != null) t = t.parent;
                return t.active;
            }
        }

        // Splits the time after the delay into a loop index and the position in that loop; the end
        // of a loop belongs to that loop, so a finished tween stands at its end.
        internal void Split(float t, out int loop, out float pos, out bool done)
        {
            float dur = Duration;
            int n = Loops;
            if (dur <= 0f)
            {
                loop = n < 0 ? 0 : n - 1;
                pos = 0f;
                done = n >= 0;
                return;
            }
            if (n >= 0 && t >= dur * n)
            {
                loop = n - 1;
                pos = dur;
                done = true;
                return;
            }
            loop = t <= 0f ? 0 : (int)Math.Ceiling(t / dur) - 1;
            if (loop < 0) loop = 0;
            pos = Math.Min(Math.Max(t - loop * dur, 0f), dur);
            done = false;
        }

        /// <summary>
        /// The stub kills the tween before it calls OnComplete, so the tween is already inactive
        /// inside the callback. DOTween calls OnComplete first and kills a finished tween
        /// afterwards, when autoKill is on, as it is by default.
        /// </summary>
        internal void Finish()
        {
            playing = false;
            DoKill(false);
            if (onComplete != null) onComplete();
        }

        // Stops the tween for good; complete first sets it to its end (an endless one to the end of
        // its current loop) and calls OnComplete. A nested tween is left to its sequence.
        internal void DoKill(bool complete)
        {
            if (!active || parent != null) return;
            if (complete)
            {
                Goto(EndOfCurrentLoop());
                if (!active) return;
                Finish();
                return;
            }
            active = false;
            playing = false;
            DOTween.Remove(this);
            Sequence s = this as Sequence;
            if (s != null) s.KillNested();
        }

        // The time at which the current loop ends (the whole tween's end when its loops are counted).
        internal float EndOfCurrentLoop()
        {
            if (Loops >= 0) return FullDuration;
            int loop; float pos; bool done;
            Split(elapsed - delay, out loop, out pos, out done);
            return delay + Duration * (loop + 1);
        }
    }

    public abstract class Tweener : Tween
    {
        internal abstract void Startup();

        internal abstract void Apply(float easedPosition);

        internal override bool Goto(float time)
        {
            elapsed = time;
            float t = time - delay;
            if (t < 0f)
            {
                if (!started) return false;
                t = 0f;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            int loop; float pos; bool done;
            Split(t, out loop, out pos, out done);
            float dur = Duration;
            float p = dur > 0f ? pos / dur : 1f;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) p = 1f - p;
            Apply(EaseCurve.Evaluate(ease, p));
            return done;
        }

        internal override void Rewind()
        {
            if (started) Apply(0f);
            elapsed = 0f;
        }
    }

    public sealed class Sequence : Tween
    {
        private class Entry
        {
            public float position;
            public Tween tween;
            public TweenCallback callback;
            public bool completed;
        }

        private readonly List<Entry> entries = new List<Entry>();
        private float intervalEnd;
        private float lastInsert;
        private int currentLoop;
        private float timeline = -1f;

        internal Sequence() { }

        internal override float Duration
        {
            get
            {
                float d = intervalEnd;
                foreach (Entry e in entries)
                {
                    float end = e.position + (e.tween != null ? e.tween.FullDuration : 0f);
                    if (end > d) d = end;
                }
                return d;
            }
        }

        internal void DoInsert(float position, Tween t)
        {
            if (t == null) return;
            DOTween.Remove(t);
            t.parent = this;
            Entry e = new Entry { position = position, tween = t };
            int i = entries.Count;
            while (i > 0 && entries[i - 1].position > position) i--;
            entries.Insert(i, e);
            lastInsert = position;
        }

        internal void DoAppend(Tween t) { DoInsert(Duration, t); }

        internal void DoJoin(Tween t) { DoInsert(lastInsert, t); }

        internal void DoAppendInterval(float interval) { intervalEnd = Duration + interval; }

        internal void DoInsertCallback(float position, TweenCallback callback)
        {
            Entry e = new Entry { position = position, callback = callback };
            int i = entries.Count;
            while (i > 0 && entries[i - 1].position > position) i--;
            entries.Insert(i, e);
        }

        internal void DoAppendCallback(TweenCallback callback) { DoInsertCallback(Duration, callback); }

        internal override bool Goto(float time)
        {
            elapsed = time;
            float t = time - delay;
            if (t < 0f)
            {
                if (!started) return false;
                t = 0f;
            }
            started = true;
            int loop; float pos; bool done;
            Split(t, out loop, out pos, out done);
            float dur = Duration;
            if (loop < currentLoop)
            {
                Rewind();
                elapsed = time;
            }
            while (currentLoop < loop)
            {
                MoveTo(Timeline(currentLoop, dur, dur));
                if (!RootActive) return false;
                currentLoop++;
                if (loopType == LoopType.Restart) RewindEntries();
            }
            MoveTo(Timeline(loop, pos, dur));
            return done;
        }

        private float Timeline(int loop, float pos, float dur)
        {
            return loopType == LoopType.Yoyo && loop % 2 == 1 ? dur - pos : pos;
        }

        // Moves the sequence's own timeline, forwards or backwards, setting the nested tweens in time order.
        private void MoveTo(float to)
        {
            float from = timeline;
            timeline = to;
            if (to >= from)
            {
                for (int i = 0; i < entries.Count && RootActive; i++)
                {
                    Entry e = entries[i];
                    if (e.position > to) break;
                    if (e.callback != null)
                    {
                        if (e.position > from) e.callback();
                        continue;
                    }
                    if (e.completed) continue;
                    if (e.tween.Goto(to - e.position))
                    {
                        e.completed = true;
                        if (e.tween.onComplete != null) e.tween.onComplete();
                    }
                }
            }
            else
            {
                for (int i = entries.Count - 1; i >= 0 && RootActive; i--)
                {
                    Entry e = entries[i];
                    if (e.callback != null)
                    {
                        if (e.position >= to && e.position < from) e.callback();
                        continue;
                    }
                    if (e.position >= from) continue;
                    if (!e.tween.started) continue;
                    e.completed = false;
                    e.tween.Goto(Math.Max(to - e.position, 0f));
                }
            }
        }

        internal override void Rewind()
        {
            RewindEntries();
            currentLoop = 0;
            elapsed = 0f;
        }

        private void RewindEntries()
        {
            for (int i = entries.Count - 1; i >= 0; i--)
            {
                Entry e = entries[i];
                e.completed = false;
                if (e.tween != null && e.tween.started) e.tween.Rewind();
            }
            timeline = -1f;
        }

        internal void KillNested()
        {
            foreach (Entry e in entries)
            {
                if (e.tween == null) continue;
                e.tween.active = false;
                Sequence s = e.tween as Sequence;
                if (s != null) s.KillNested();
            }
        }
    }

    // The ease curves, on a position from 0 to 1.
    internal static class EaseCurve
    {
        public static float Evaluate(Ease ease, float p)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return p;
                case Ease.InSine: return 1f - (float)Math.Cos(p * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(p * Math.PI / 2);
                case Ease.InQuad: return p * p;
                case Ease.OutQuad: return 1f - (1f - p) * (1f - p);
                case Ease.InCubic: return p * p * p;
                case Ease.OutCubic: return 1f - (float)Math.Pow(1f - p, 3);
                case Ease.OutQuart: return 1f - (float)Math.Pow(1f - p, 4);
                case Ease.InQuint: return (float)Math.Pow(p, 5);
                case Ease.OutQuint: return 1f - (float)Math.Pow(1f - p, 5);
                case Ease.InExpo: return p <= 0f ? 0f : (float)Math.Pow(2, 10 * (p - 1));
                case Ease.OutExpo: return p >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * p);
                case Ease.OutCirc: return (float)Math.Sqrt(1f - (p - 1f) * (p - 1f));
                case Ease.InBack: return p * p * ((s + 1f) * p - s);
                case Ease.OutBack: { float q = p - 1f; return q * q * ((s + 1f) * q + s) + 1f; }
                case Ease.OutBounce: return Bounce(p);
                default: return p;
            }
        }

        private static float Bounce(float p)
        {
            if (p < 1f / 2.75f) return 7.5625f * p * p;
            if (p < 2f / 2.75f) { p -= 1.5f / 2.75f; return 7.5625f * p * p + 0.75f; }
            if (p < 2.5f / 2.75f) { p -= 2.25f / 2.75f; return 7.5625f * p * p + 0.9375f; }
            p -= 2.625f / 2.75f;
            return 7.5625f * p * p + 0.984375f;
        }
    }
}
