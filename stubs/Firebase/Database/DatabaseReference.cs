// Stand-in for Firebase Realtime Database's DatabaseReference: a path in the in-process tree that can be written and removed.
using System;
using System.Threading.Tasks;

namespace Firebase.Database
{
    public class DatabaseReference : Query
    {
        internal DatabaseReference(FirebaseDatabase database, string path) : base(database, path) { }

        public DatabaseReference Child(string pathString)
        {
            string child = FirebaseDatabase.NormalizePath(pathString);
            return new DatabaseReference(database, path.Length == 0 ? child : child.Length == 0 ? path : path + "/" + child);
        }

        /// <summary>Replaces the value at this path with the JSON ("null" removes it).</summary>
        public Task SetRawJsonValueAsync(string jsonValue)
        {
            try
            {
                database.Set(path, FirebaseDatabase.ParseJson(jsonValue));
                return Task.CompletedTask;
            }
            catch (Exception e)
            {
                return Task.FromException(e);
            }
        }

        public Task RemoveValueAsync()
        {
            database.Set(path, null);
            return Task.CompletedTask;
        }
    }
}
