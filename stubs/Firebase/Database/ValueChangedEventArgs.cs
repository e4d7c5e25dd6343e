// Stand-in for Firebase Realtime Database's ValueChangedEventArgs: carries the new snapshot of a listened path.
using System;

namespace Firebase.Database
{
    public sealed class ValueChangedEventArgs : EventArgs
    {
        internal ValueChangedEventArgs(DataSnapshot snapshot)
        {
            Snapshot = snapshot;
        }

        public DataSnapshot Snapshot { get; private set; }
    }
}
