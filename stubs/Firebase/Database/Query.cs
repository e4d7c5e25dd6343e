// Stand-in for Firebase Realtime Database's Query: a path with order-by-child and limits, read at once from the in-process tree.
using System;
using System.Threading.Tasks;

namespace Firebase.Database
{
    public class Query
    {
        internal readonly FirebaseDatabase database;
        internal readonly string path;
        internal string orderByChild;
        internal int limitToFirst;
        internal int limitToLast;

        internal Query(FirebaseDatabase database, string path)
        {
            this.database = database;
            this.path = path;
        }

        internal bool HasOrder
        {
            get { return orderByChild != null || limitToFirst > 0 || limitToLast > 0; }
        }

        internal bool SameSpec(Query other)
        {
            return database == other.database && path == other.path && orderByChild == other.orderByChild
                && limitToFirst == other.limitToFirst && limitToLast == other.limitToLast;
        }

        Query Copy()
        {
            return new Query(database, path) { orderByChild = orderByChild, limitToFirst = limitToFirst, limitToLast = limitToLast };
        }

        public DatabaseReference Reference
        {
            get { return new DatabaseReference(database, path); }
        }

        public Query OrderByChild(string path)
        {
            Query query = Copy();
            query.orderByChild = path;
            return query;
        }

        public Query LimitToFirst(int limit)
        {
            Query query = Copy();
            query.limitToFirst = limit;
            return query;
        }

        public Query LimitToLast(int limit)
        {
            Query query = Copy();
            query.limitToLast = limit;
            return query;
        }

        /// <summary>Already completed: the tree is in this process.</summary>
        public Task<DataSnapshot> GetValueAsync()
        {
            return Task.FromResult(database.Snapshot(this));
        }

        /// <summary>Raised at once with the current value when a handler is added, then after each
        /// write that changes the value under this query.</summary>
        public event EventHandler<ValueChangedEventArgs> ValueChanged
        {
            add { database.AddListener(this, value); }
            remove { database.RemoveListener(this, value); }
        }
    }
}
