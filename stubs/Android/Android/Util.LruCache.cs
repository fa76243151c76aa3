// The Android stand-in: android.util.LruCache — a map that drops its least recently used entries once the sizes of its
// values (SizeOf, 1 each unless overridden) pass its maximum.
namespace Android.Util
{
    public class LruCache : Java.Lang.Object
    {
        private readonly LinkedList<(Java.Lang.Object Key, Java.Lang.Object Value)> order = new LinkedList<(Java.Lang.Object, Java.Lang.Object)>();
        private int size;

        public LruCache(int maxSize)
        {
            if (maxSize <= 0) throw new Java.Lang.IllegalArgumentException("maxSize <= 0");
            MaxSize = maxSize;
        }

        public int MaxSize { get; }

        protected virtual int SizeOf(Java.Lang.Object key, Java.Lang.Object value) => 1;

        public Java.Lang.Object Get(Java.Lang.Object key)
        {
            lock (order)
            {
                var node = Find(key);
                if (node == null) return null;
                order.Remove(node);
                order.AddFirst(node);
                return node.Value.Value;
            }
        }

        public Java.Lang.Object Put(Java.Lang.Object key, Java.Lang.Object value)
        {
            lock (order)
            {
                var old = Find(key);
                if (old != null) { order.Remove(old); size -= SizeOf(key, old.Value.Value); }
                order.AddFirst((key, value));
                size += SizeOf(key, value);
                // Eviction stops with one entry left, so a single value larger than MaxSize stays;
                // Android's trimToSize keeps evicting, down to an empty map.
                while (size > MaxSize && order.Count > 1) { var last = order.Last; order.RemoveLast(); size -= SizeOf(last.Value.Key, last.Value.Value); }
                return old?.Value.Value;
            }
        }

        private LinkedListNode<(Java.Lang.Object Key, Java.Lang.Object Value)> Find(Java.Lang.Object key)
        {
            for (var n = order.First; n != null; n = n.Next) if (Equals(n.Value.Key, key)) return n;
            return null;
        }
    }
}
