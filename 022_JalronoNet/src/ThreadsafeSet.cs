using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace Jalrono.Net {
    /// <summary>
    /// Not so small threadsafe, mutex backed class that maintains a set of unique objects.
    /// </summary>
    /// <typeparam name="T">Your designated Type.</typeparam>
    public class ThreadsafeSet<T> {
        #region Members

        /// <summary>
        /// Uniqueness uses List.Contains with the default equality of T, so each add and lookup
        /// scans the whole list.
        /// </summary>
        private List<T> m_lList;
        /// <summary>
        /// A Mutex is owned by the thread that acquires it. ReleaseMutex must run on that same
        /// thread, and the finally blocks ensure this.
        /// </summary>
        private Mutex m_mutLock;

        #endregion

        /// <summary>
        /// Construct your threadsafe set.
        /// </summary>
        public ThreadsafeSet() {
            m_lList = new List<T>();
            m_mutLock = new Mutex();
        }

        /// <summary>
        /// Try adding an item to itself in order to maintain a set of unique keys.
        /// </summary>
        /// <param name="item">The item to add</param>
        /// <returns>True if this function added the item, false if it already was present.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool TryAddItem(T item) {
            m_mutLock.WaitOne();
            try {
                // The test and the add share one lock, so two threads cannot both add the same
                // item.
                if(!m_lList.Contains(item)) {
                    m_lList.Add(item);
                    return true;
                }

                return false;
            }finally {
                m_mutLock.ReleaseMutex();
            }
        }

        /// <summary>
        /// Wait for the mutex to be clear and return if it [the set] contains an item or not.
        /// </summary>
        /// <param name="item">The item to (not) test.</param>
        /// <returns>True if the set contains your item. False if it doesn't.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Contains(T item) {
            m_mutLock.WaitOne();
            try {
                return m_lList.Contains(item);
            }finally {
                m_mutLock.ReleaseMutex();
            }
        }

        /// <summary>
        /// The current size of the set.
        /// </summary>
        public int Count {
            get {
                m_mutLock.WaitOne();
                try {
                    // The count can change as soon as the lock is released.
                    return m_lList.Count;
                }finally {
                    m_mutLock.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Removes all entries from your set and returns them by reference.
        /// </summary>
        /// <returns>Your set content before removal</returns>
        public T[] RemoveAll() {
            m_mutLock.WaitOne();
            try {
                // ToArray copies under the lock, so the returned array is not affected by later
                // adds.
                var items = m_lList.ToArray();
                m_lList.Clear();
                return items;
            } finally {
                m_mutLock.ReleaseMutex();
            }
        }
    }
}
