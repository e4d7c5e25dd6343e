// Stand-in for Firebase Realtime Database's Query: a path with order-by-child and a last-n limit, read at once from the in-process tree.
using System;
using System.Threading.Tasks;

namespace Firebase.Database
{
    public class Query
    {
        internal readonly FirebaseDatabase database;
        internal readonly string path;
        internal string orderByChild;
        internal int limitToLast;

        internal Query(FirebaseDatabase database, string path)
        {
            this.database = database;
            this.path = path;
        }

        internal bool HasOrder
        {
            get { return orderByChild != null || limitToLast > 0; }
        }

        internal bool SameSpec(Query other)
        {
            return database == other.database && path == other.path && orderByChild == other.orderByChild
                && limitToLast == other.limitToLast;
        }

        Query Copy()
        {
            return new Query(database, path) { orderByChild = orderByChild, limitToLast = limitToLast };
        }

        public Query OrderByChild(string path)
        {
            Query query = Copy();
            query.orderByChild = path;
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
