// Stand-in for Unity's Coroutine and yield instructions (WaitForSeconds, WaitForSecondsRealtime, WaitUntil, WaitWhile, WaitForEndOfFrame, CustomYieldInstruction); Engine steps them each frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { None, NextFrame, Seconds, EndOfFrame, Other, Async, Custom }

        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal bool m_Finished;
        internal Wait m_Wait;
        internal int m_WaitFrame;          // Time.frameCount when the wait began
        internal bool m_WaitInEndOfFrame;  // the wait began during the end-of-frame step
        internal double m_ResumeAt;
        internal long m_WaitOrder;         // when a WaitForSeconds began, counted across coroutines
        internal AsyncOperation m_Async;
        internal CustomYieldInstruction m_Custom;
        internal readonly List<Coroutine> m_Waiters = new List<Coroutine>();

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    // Waits on unscaled time (Engine.Tick's step); once over, the same instance can be yielded again.
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float m_Seconds;
        private double m_WaitUntilTime = -1;

        public WaitForSecondsRealtime(float time) { m_Seconds = time; }

        public override bool keepWaiting
        {
            get
            {
                if (m_WaitUntilTime < 0) m_WaitUntilTime = Time.s_UnscaledTime + m_Seconds;
                bool wait = Time.s_UnscaledTime + Time.Epsilon < m_WaitUntilTime;
                if (!wait) m_WaitUntilTime = -1;
                return wait;
            }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => m_Predicate();
    }

    // The running coroutines, stepped by Engine.Tick.
    internal static class Coroutines
    {
        private static readonly List<Coroutine> s_All = new List<Coroutine>();
        private static long s_WaitCount;

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { m_Owner = owner, m_Routine = routine };
            owner.m_Coroutines.Add(c);
            s_All.Add(c);
            Step(c);
            return c;
        }

        internal static void Stop(Coroutine c)
        {
            if (c.m_Finished) return;
            c.m_Finished = true;
            c.m_Owner.m_Coroutines.Remove(c);
            s_All.Remove(c);
        }

        internal static void Clear() { s_All.Clear(); }

        // Runs the routine up to its next yield; a finished wait (a done nested coroutine) continues at once.
        private static void Step(Coroutine c)
        {
            while (!c.m_Finished)
            {
                bool more;
                try { more = c.m_Routine.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                }
                if (c.m_Finished) return;   // stopped from inside its own step
                if (!more)
                {
                    Finish(c);
                    return;
                }
                if (!BeginWait(c, c.m_Routine.Current)) return;
            }
        }

        // Returns true when the wait is already over.
        private static bool BeginWait(Coroutine c, object current)
        {
            c.m_WaitFrame = Time.frameCount;
            c.m_WaitInEndOfFrame = Engine.InEndOfFrame;
            c.m_Async = null;
            switch (current)
            {
                case null:
                    c.m_Wait = Coroutine.Wait.NextFrame;
                    return false;
                case WaitForSeconds w:
                    c.m_Wait = Coroutine.Wait.Seconds;
                    c.m_ResumeAt = Time.s_Time + w.m_Seconds;
                    c.m_WaitOrder = ++s_WaitCount;
                    return false;
                case WaitForEndOfFrame _:
                    c.m_Wait = Coroutine.Wait.EndOfFrame;
                    return false;
                case AsyncOperation op:
                    c.m_Wait = Coroutine.Wait.Async;
                    c.m_Async = op;
                    return false;
                case Coroutine other:
                    return WaitFor(c, other);
                case CustomYieldInstruction custom:
                    // Checked each frame after Update, from the next frame on, as Unity does.
                    c.m_Wait = Coroutine.Wait.Custom;
                    c.m_Custom = custom;
                    return false;
                case IEnumerator nested:
                    Coroutine inner = new Coroutine { m_Owner = c.m_Owner, m_Routine = nested };
                    c.m_Owner.m_Coroutines.Add(inner);
                    s_All.Add(inner);
                    Step(inner);
                    return WaitFor(c, inner);
                default:
                    c.m_Wait = Coroutine.Wait.NextFrame;
                    return false;
            }
        }

        private static bool WaitFor(Coroutine c, Coroutine other)
        {
            if (other.m_Finished) return true;
            c.m_Wait = Coroutine.Wait.Other;
            other.m_Waiters.Add(c);
            return false;
        }

        // A coroutine that ends by itself resumes the ones waiting for it, at once (a stopped one does not, as in Unity).
        private static void Finish(Coroutine c)
        {
            Stop(c);
            foreach (Coroutine w in c.m_Waiters.ToArray())
            {
                if (!w.m_Finished && w.m_Wait == Coroutine.Wait.Other) Step(w);
            }
            c.m_Waiters.Clear();
        }

        // After Update: yield null, finished AsyncOperations and custom yields, then the due WaitForSeconds by due time
        // and then in the order the waits began, as the engine resumes them.
        internal static void RunFrame()
        {
            int frame = Time.frameCount;
            List<Coroutine> due = new List<Coroutine>();
            foreach (Coroutine c in s_All.ToArray())
            {
                if (c.m_Finished || c.m_WaitFrame >= frame) continue;
                switch (c.m_Wait)
                {
                    case Coroutine.Wait.NextFrame:
                        Step(c);
                        break;
                    case Coroutine.Wait.Seconds:
                        if (Time.s_Time + Time.Epsilon >= c.m_ResumeAt) due.Add(c);
                        break;
                    case Coroutine.Wait.Async:
                        if (c.m_Async.isDone) Step(c);
                        break;
                    case Coroutine.Wait.Custom:
                        if (!c.m_Custom.keepWaiting) Step(c);
                        break;
                }
            }
            due.Sort((a, b) => a.m_ResumeAt != b.m_ResumeAt ? a.m_ResumeAt.CompareTo(b.m_ResumeAt) : a.m_WaitOrder.CompareTo(b.m_WaitOrder));
            foreach (Coroutine c in due)
            {
                if (!c.m_Finished && c.m_WaitFrame < frame && c.m_Wait == Coroutine.Wait.Seconds) Step(c);
            }
        }

        // After LateUpdate: WaitForEndOfFrame yields made before this step.
        internal static void RunEndOfFrame()
        {
            int frame = Time.frameCount;
            foreach (Coroutine c in s_All.ToArray())
            {
                if (c.m_Finished || c.m_Wait != Coroutine.Wait.EndOfFrame) continue;
                if (c.m_WaitFrame < frame || (c.m_WaitFrame == frame && !c.m_WaitInEndOfFrame)) Step(c);
            }
        }
    }
}
