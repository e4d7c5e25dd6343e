// Stand-in for spine-csharp's ExposedList<T>: a growable list of items, enumerable.
using System.Collections;
using System.Collections.Generic;

namespace Spine
{
    public class ExposedList<T> : IEnumerable<T>
    {
        readonly List<T> items = new List<T>();

        /// <summary>
        /// Internal here; spine-csharp's ExposedList.Add is public.
        /// </summary>
        internal void Add(T item)
        {
            items.Add(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
