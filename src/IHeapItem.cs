/*
 * Heap element contract: items that are comparable and also store their own heap index.
 */
using System;

public interface IHeapItem<T> : IComparable<T>
{
    int heapIndex { get; set; }
}
