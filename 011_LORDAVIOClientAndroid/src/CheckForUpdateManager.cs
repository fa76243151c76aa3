using System.Collections.Concurrent;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Remembers what has been checked with the server in this run (a folder, a document type's list, a
    /// document's log...), so that a page asks for its updates once; Remove makes the next visit ask again.
    /// </summary>
    public class CheckForUpdateManager
    {
        public static CheckForUpdateManager Current { get; } = new CheckForUpdateManager();

        private readonly ConcurrentDictionary<(CheckType, long), bool> checkedItems = new ConcurrentDictionary<(CheckType, long), bool>();

        /// <summary>
        /// True the first time an item is asked for (the caller then checks it), false after that.
        /// </summary>
        public bool IsCheckUpdate(CheckType type, long id)
        {
            return checkedItems.TryAdd((type, id), true);
        }

        public void Remove(CheckType type, long id)
        {
            checkedItems.TryRemove((type, id), out _);
        }
    }
}
