// Stand-in for spine-csharp's ExposedList<T>: a growable array whose items are exposed, enumerable.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Spine
{
    public class ExposedList<T> : IEnumerable<T>
    {
        public T[] Items = new T[0];
        public int Count;

        public void Add(T item)
        {
            if (Count == Items.Length)
            {
                Array.Resize(ref Items, Math.Max(4, Count * 2));
            }
            Items[Count++] = item;
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return Items[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
