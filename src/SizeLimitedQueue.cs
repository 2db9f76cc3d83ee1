using System.Collections.Generic;
using UnityEngine;

/*
 * Queue with a limited size
 * When enqueuing elements to a full queue, Dequeue is called to remove the first element
 * Complexity in Big O is kept the same as the original Queue by overridding certain functions
 */
public class SizeLimitedQueue<T> : Queue<T> {

    private int _maxSize = -1;
    
    public int maxSize {
        get { return _maxSize; }
        private set { _maxSize = value; }
    }

    public SizeLimitedQueue(int maxSize) : base(maxSize) {
        this.maxSize = maxSize;   
    }
    
    /// <summary>
    /// Hides Queue&lt;T&gt;.Enqueue; enqueuing through a Queue&lt;T&gt; reference ignores the
    /// limit. A full queue drops its oldest item first.
    /// </summary>
    public new void Enqueue(T item) {
        if (Count >= maxSize)
            Dequeue();

        base.Enqueue(item);
    }
}
