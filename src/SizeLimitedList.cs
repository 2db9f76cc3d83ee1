using System;
using System.Collections.Generic;
using System.Linq;

/*
 * List with a limited size
 * When adding more elements than the size, removes the first element
 * Complexity in Big O is kept the same as the original List by overridding certain functions
 */
public class SizeLimitedList<T> : List<T> {
    private int _maxSize;

    public int maxSize {
        get { return _maxSize; }
        private set { _maxSize = value; }
    }

    public SizeLimitedList(int maxSize) : base(maxSize) {
        this.maxSize = maxSize;   
    }
    
    /// <summary>
    /// These methods hide rather than override; calls through a List&lt;T&gt; or IList&lt;T&gt;
    /// reference bypass the limit.
    /// </summary>
    public new void Add(T item) {
        if (Count >= maxSize)
            RemoveAt(0);

        base.Add(item);
    }

    public new void AddRange(IEnumerable<T> collection) {
        // The collection is enumerated twice, here and in base.AddRange.
        int elemCount = collection.Count();

        if (Count + elemCount > maxSize) {
            // Oldest items go first. maxSize 5, Count 4, adding 3 removes 2; adding 7 removes all
            // 4 and still leaves 7.
            RemoveRange(0, Math.Min(Count, Count + elemCount - maxSize));
        }

        base.AddRange(collection);
    }

    /// <summary>
    /// The head is removed before inserting, so index then refers to the shifted positions.
    /// </summary>
    public new void Insert(int index, T item) {
        if (Count >= maxSize)
            RemoveAt(0);

        base.Insert(index, item);
    }

    public new void InsertRange(int index, IEnumerable<T> collection) {
        int elemCount = collection.Count();

        if (Count + elemCount > maxSize) {
            RemoveRange(0, Math.Min(Count, Count + elemCount - maxSize));
        }

        base.InsertRange(index, collection);
    }
}
