// Stand-in for spine-csharp's AnimationState: plays animations on tracks as the clock passes and fires Start, Event (at each keyframe event's time), Complete (at each loop's end) and End (when an entry is replaced or cleared).
using System;
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        /// <summary>
        /// Spine-csharp's AnimationState also has Interrupt and Dispose events; this stub raises
        /// neither.
        /// </summary>
        public event TrackEntryDelegate Start;
        public event TrackEntryDelegate End;
        public event TrackEntryDelegate Complete;
        public event TrackEntryEventDelegate Event;

        static readonly Animation EmptyAnimation = new Animation("<empty>", 0);

        enum Kind { Start, End, Complete, Event }

        struct Pending
        {
            public Kind kind;
            public TrackEntry entry;
            public Event e;
        }

        readonly SkeletonData data;
        readonly List<TrackEntry> tracks = new List<TrackEntry>();
        // Callbacks are queued and fired after the change that caused them, so a handler may set or
        // clear animations; a handler's own changes append to the queue being drained.
        readonly List<Pending> queue = new List<Pending>();
        bool draining;

        public AnimationState(SkeletonData data)
        {
            this.data = data;
        }

        public float TimeScale { get; set; } = 1;

        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex < tracks.Count ? tracks[trackIndex] : null;
        }

        /// <summary>Advances every track by delta seconds (times the time scales) and fires what it passed.</summary>
        public void Update(float delta)
        {
            delta *= TimeScale;
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry entry = tracks[i];
                if (entry == null)
                {
                    continue;
                }
                float entryDelta = delta * entry.TimeScale;
                if (entry.delay > 0)
                {
                    entry.delay -= entryDelta;
                    if (entry.delay > 0)
                    {
                        continue;
                    }
                    entryDelta = -entry.delay;
                    entry.delay = 0;
                }
                entry.TrackTime += entryDelta;
                // Spine-csharp queues keyframe events and Complete when the state is applied to a
                // skeleton; this stub queues them here in Update, so they fire without any
                // skeleton being posed.
                QueueEvents(entry);

                // A queued entry starts when this one's track time reaches its delay; the time left over
                // goes to it.
                while (entry.next != null && entry.TrackTime >= entry.next.delay)
                {
                    TrackEntry next = entry.next;
                    float over = entry.TimeScale == 0 ? 0 : (entry.TrackTime - next.delay) / entry.TimeScale;
                    entry.next = null;
                    next.delay = 0;
                    next.TrackTime = over * next.TimeScale;
                    tracks[i] = next;
                    // Spine-csharp would fire Interrupt here and End only once the outgoing entry
                    // has mixed out; this stub has no mixing, so End comes at once, just before
                    // the next entry's Start.
                    Enqueue(Kind.End, entry);
                    Enqueue(Kind.Start, next);
                    QueueEvents(next);
                    entry = next;
                }

                if (entry.next == null && entry.TrackTime >= entry.trackEnd)
                {
                    tracks[i] = null;
                    Enqueue(Kind.End, entry);
                }
            }
            Drain();
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Animation animation = data.FindAnimation(animationName);
            if (animation == null)
            {
                throw new ArgumentException("Animation not found: " + animationName, nameof(animationName));
            }
            return SetAnimation(trackIndex, animation, loop);
        }

        /// <summary>Replaces the track's entry at once; the entries queued after it are dropped.</summary>
        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            TrackEntry current = ExpandToIndex(trackIndex);
            if (current != null)
            {
                current.next = null;
                Enqueue(Kind.End, current);
            }
            TrackEntry entry = new TrackEntry(trackIndex, animation, loop);
            tracks[trackIndex] = entry;
            Enqueue(Kind.Start, entry);
            Drain();
            return entry;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            Animation animation = data.FindAnimation(animationName);
            if (animation == null)
            {
                throw new ArgumentException("Animation not found: " + animationName, nameof(animationName));
            }
            return AddAnimation(trackIndex, animation, loop, delay);
        }

        /// <summary>
        /// Queues after the track's last entry, starting when that one's track time reaches delay;
        /// delay &lt;= 0 means at its end (for a looping one, the end of its current loop). On an empty
        /// track it starts at once and waits delay before playing.
        /// </summary>
        public TrackEntry AddAnimation(int trackIndex, Animation animation, bool loop, float delay)
        {
            TrackEntry last = ExpandToIndex(trackIndex);
            if (last != null)
            {
                while (last.next != null)
                {
                    last = last.next;
                }
            }
            TrackEntry entry = new TrackEntry(trackIndex, animation, loop);
            if (last == null)
            {
                tracks[trackIndex] = entry;
                Enqueue(Kind.Start, entry);
                Drain();
            }
            else
            {
                last.next = entry;
                // Spine-csharp takes the mix time between the two animations off a computed delay;
                // this stub has no mixing, so the next entry starts exactly at the end of the last
                // one's loop or animation.
                if (delay <= 0)
                {
                    float duration = last.Animation.Duration;
                    if (duration != 0)
                    {
                        if (last.Loop)
                        {
                            delay += duration * (1 + (int)(last.TrackTime / duration));
                        }
                        else
                        {
                            delay += Math.Max(duration, last.TrackTime);
                        }
                    }
                    else
                    {
                        delay = last.TrackTime;
                    }
                }
            }
            entry.delay = delay;
            return entry;
        }

        /// <summary>Queues an empty animation that holds the track for mixDuration, then clears it.</summary>
        public TrackEntry AddEmptyAnimation(int trackIndex, float mixDuration, float delay)
        {
            TrackEntry entry = AddAnimation(trackIndex, EmptyAnimation, false, delay);
            entry.MixDuration = mixDuration;
            entry.trackEnd = mixDuration;
            return entry;
        }

        public void ClearTrack(int trackIndex)
        {
            if (trackIndex >= tracks.Count)
            {
                return;
            }
            TrackEntry current = tracks[trackIndex];
            if (current == null)
            {
                return;
            }
            current.next = null;
            tracks[trackIndex] = null;
            Enqueue(Kind.End, current);
            Drain();
        }

        public void ClearTracks()
        {
            bool wasDraining = draining;
            draining = true;
            for (int i = 0; i < tracks.Count; i++)
            {
                ClearTrack(i);
            }
            tracks.Clear();
            draining = wasDraining;
            Drain();
        }

        TrackEntry ExpandToIndex(int index)
        {
            while (tracks.Count <= index)
            {
                tracks.Add(null);
            }
            return tracks[index];
        }

        /// <summary>Queues the events the entry's track time passed since the last update, and Complete at each end.</summary>
        void QueueEvents(TrackEntry entry)
        {
            float from = entry.animationLast;
            float to = entry.TrackTime;
            entry.animationLast = to;
            List<Event> events = entry.Animation.events;
            float duration = entry.Animation.Duration;

            if (!entry.Loop)
            {
                foreach (Event e in events)
                {
                    if (e.Time > from && e.Time <= to && e.Time <= duration)
                    {
                        Enqueue(Kind.Event, entry, e);
                    }
                }
                if (from < duration && to >= duration)
                {
                    Enqueue(Kind.Complete, entry);
                }
            }
            else if (duration <= 0)
            {
                if (from < 0)
                {
                    foreach (Event e in events)
                    {
                        Enqueue(Kind.Event, entry, e);
                    }
                }
                Enqueue(Kind.Complete, entry);
            }
            else
            {
                for (int loop = from < 0 ? 0 : (int)(from / duration); loop * duration <= to; loop++)
                {
                    float start = loop * duration;
                    foreach (Event e in events)
                    {
                        float time = start + e.Time;
                        if (time > from && time <= to)
                        {
                            Enqueue(Kind.Event, entry, e);
                        }
                    }
                    float end = start + duration;
                    if (end > from && end <= to)
                    {
                        Enqueue(Kind.Complete, entry);
                    }
                }
            }
        }

        void Enqueue(Kind kind, TrackEntry entry, Event e = null)
        {
            queue.Add(new Pending { kind = kind, entry = entry, e = e });
        }

        void Drain()
        {
            if (draining)
            {
                return;
            }
            draining = true;
            try
            {
                for (int i = 0; i < queue.Count; i++)
                {
                    Pending p = queue[i];
                    switch (p.kind)
                    {
                        case Kind.Start:
                            Start?.Invoke(p.entry);
                            break;
                        case Kind.End:
                            End?.Invoke(p.entry);
                            break;
                        case Kind.Complete:
                            Complete?.Invoke(p.entry);
                            break;
                        case Kind.Event:
                            Event?.Invoke(p.entry, p.e);
                            break;
                    }
                }
            }
            finally
            {
                queue.Clear();
                draining = false;
            }
        }
    }
}
