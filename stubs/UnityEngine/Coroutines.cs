// Headless stand-in of the Unity engine: coroutines (Coroutine, yield instructions) and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        // what the coroutine waits for
        internal object waitingOn;
        internal int waitFrame;
        internal float resumeAt;
        internal bool endOfFrame;

        internal Coroutine() { }
    }

    internal static class Coroutines
    {
        private static readonly List<Coroutine> all = new List<Coroutine>();

        internal static void Clear() { all.Clear(); }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            // A null routine gives null here, where Unity throws a NullReferenceException.
            if (routine == null) return null;
            if (owner.isDestroyed || owner.gameObjectRef == null || owner.gameObjectRef.isAsset || !owner.gameObjectRef.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.RawName + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.owner = owner;
            co.root = routine;
            co.methodName = methodName;
            co.stack.Push(routine);
            all.Add(co);
            Advance(co);
            return co;
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return;
            foreach (Coroutine co in all.ToArray())
                if (co.owner == owner && ReferenceEquals(co.root, routine)) Finish(co);
        }

        internal static void Stop(MonoBehaviour owner, Coroutine co)
        {
            if (co != null) Finish(co);
        }

        internal static void Stop(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine co in all.ToArray())
                if (co.owner == owner && co.methodName == methodName) Finish(co);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in all.ToArray())
                if (ReferenceEquals(co.owner, owner)) Finish(co);
        }

        private static void Finish(Coroutine co)
        {
            co.done = true;
            co.stack.Clear();
            all.Remove(co);
        }

        // Runs the coroutine until it yields something to wait for, or ends.
        private static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                if (co.stack.Count == 0) { Finish(co); return; }
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Finish(co);
                    Debug.LogException(e);
                    return;
                }
                if (co.done) return;
                if (!moved)
                {
                    co.stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator && !(y is CustomYieldInstruction))
                {
                    co.stack.Push((IEnumerator)y);
                    continue;
                }
                Wait(co, y);
                return;
            }
        }

        private static void Wait(Coroutine co, object y)
        {
            co.waitingOn = y;
            co.waitFrame = Time.frameCount;
            co.endOfFrame = y is WaitForEndOfFrame;
            WaitForSeconds w = y as WaitForSeconds;
            if (w != null) co.resumeAt = Time.time + w.seconds;
            if (co.endOfFrame && !EngineLoop.inEndOfFrame) co.waitFrame = Time.frameCount - 1;
        }

        private static bool Ready(Coroutine co, bool endOfFramePhase)
        {
            object y = co.waitingOn;
            if (co.endOfFrame) return endOfFramePhase && Time.frameCount > co.waitFrame;
            if (endOfFramePhase) return false;
            if (y is WaitForSeconds) return Time.frameCount > co.waitFrame && Time.time >= co.resumeAt;
            Coroutine other = y as Coroutine;
            if (other != null) return other.done;
            WWW www = y as WWW;
            if (www != null) return www.isDone;
            AsyncOperation op = y as AsyncOperation;
            if (op != null) return op.isDone;
            CustomYieldInstruction custom = y as CustomYieldInstruction;
            if (custom != null) return !custom.keepWaiting;
            return Time.frameCount > co.waitFrame;
        }

        internal static void Resume(bool endOfFramePhase)
        {
            foreach (Coroutine co in all.ToArray())
            {
                if (co.done) continue;
                if (co.owner.isDestroyed) { Finish(co); continue; }
                bool ready;
                try { ready = Ready(co, endOfFramePhase); }
                catch (Exception e) { Finish(co); Debug.LogException(e); continue; }
                if (ready) Advance(co);
            }
        }
    }

    internal static class Invokes
    {
        private class Entry
        {
            public MonoBehaviour target;
            public string method;
            public float at;
            public float repeat;
            public bool cancelled;
        }

        private static readonly List<Entry> entries = new List<Entry>();

        internal static void Clear() { entries.Clear(); }

        internal static void Add(MonoBehaviour target, string method, float delay, float repeat)
        {
            entries.Add(new Entry { target = target, method = method, at = Time.time + delay, repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour target, string method)
        {
            foreach (Entry e in entries.ToArray())
                if (ReferenceEquals(e.target, target) && (method == null || e.method == method))
                {
                    e.cancelled = true;
                    entries.Remove(e);
                }
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return entries.Any(e => ReferenceEquals(e.target, target) && (method == null || e.method == method));
        }

        internal static void Run()
        {
            foreach (Entry e in entries.ToArray())
            {
                if (e.cancelled || e.at > Time.time) continue;
                if (e.target.isDestroyed) { entries.Remove(e); continue; }
                if (!e.target.gameObjectRef.activeInHierarchy) continue;
                if (e.repeat > 0f) e.at += e.repeat;
                else entries.Remove(e);
                EngineLoop.CallByName(e.target, e.method, null);
            }
        }
    }
}
