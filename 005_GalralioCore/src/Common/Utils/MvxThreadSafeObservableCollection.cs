using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Galralio.Core.Common.Logger;
using Serilog;

namespace Galralio.Core.Common.Utils
{
    /// <summary>
    /// Provides an Observable collection that's thread-safe
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class MvxThreadSafeObservableCollection<T> : ObservableCollection<T>, IEnumerable<T>, IEnumerable, IList, ICollection
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Used for locking threads
        /// </summary>
        private readonly object _locker = new object();

        /// <summary>
        /// Should fire any collection changed events
        /// </summary>
        private int _suppressEvents;

        /// <summary>
        /// Initializes a new instance of the <see cref="MvxThreadSafeObservableCollection{T}"/> class.
        /// </summary>
        public MvxThreadSafeObservableCollection()
        {
            _logger = this.Logger();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MvxThreadSafeObservableCollection{T}"/> class.
        /// </summary>
        /// <param name="items">Items.</param>
        public MvxThreadSafeObservableCollection(IEnumerable<T> items)
            : base(items)
        {
            _logger = this.Logger();
        }

        /// <summary>
        /// True when events are suppressed otherwise false.
        /// </summary>
        public virtual bool EventsAreSuppressed => _suppressEvents > 0;

        /// <summary>
        /// The setter is queued to the main thread and returns before the item changes. The getter
        /// reads Items directly, without the lock.
        /// </summary>
        public T this[int index]
        {
            get => Items[index];
            set
            {
                InvokeOnMainThread(() =>
                {
                    T previousValue;

                    lock (_locker)
                    {
                        this.CheckIndex(index);
                        this.CheckReentrancy();

                        previousValue = this.Items[index];

                        this.Items[index] = value;
                    }

                    // The event is raised after the lock is released, so other threads are not
                    // held while handlers run.
                    this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, previousValue, index));
                });
            }
        }

        /// <summary>
        /// Returns an <see cref="IEnumerator"/> that can be used to iterate the collection.
        /// </summary>
        /// <returns>
        /// An IEnumerator object that can be used to iterate the collection.
        /// </returns>
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // Clear reports a single Reset, whatever the previous count.
            InvokeOnMainThread(() =>
            {
                lock (_locker)
                {
                    this.CheckReentrancy();

                    //do not use base.InsertItem that is exposead as Clear. Otherwise a race condition will lead to index out of range exception
                    //in PresentationFrameworkCollection<T>._LCHandlerOfNotifyCollectionChangedEvent
                    //or Error: System.NullReferenceException: Object reference not set to an instance of an object
                    Items.Clear();
                }

                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            });
        }

        /// <summary>
        /// Gets the number of elements actually contained in the list.
        /// </summary>
        /// <value>The count.</value>
        public new int Count => Items.Count;

        void IList.Remove(object value)
        {
            // Values that cannot be T are ignored rather than thrown on. Null passes only when T
            // can hold null.
            if (IsCompatibleObject(value))
                Remove((T) value);
        }

        /// <summary>
        /// Scopes nest because the counter is incremented and decremented. Events stay off until
        /// every scope is disposed.
        /// </summary>
        protected virtual SuppressEventsDisposable SuppressEvents()
        {
            return new SuppressEventsDisposable(this);
        }
        
        /// <summary>
        /// While suppressed, change events are dropped, not queued. Batch methods therefore raise
        /// their one event only after the suppression scope is disposed. Each delivered change also
        /// raises "Count" and "Items[]" so bindings refresh.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!this.EventsAreSuppressed)
            {
                InvokeOnMainThread(() =>
                {
                    base.OnCollectionChanged(e);

                    var propChange = new PropertyChangedEventArgs("Count");
                    OnPropertyChanged(propChange);
                    propChange = new PropertyChangedEventArgs("Items[]");
                    OnPropertyChanged(propChange);
                });
            }
        }

        /// <summary>
        /// Adds the elements to the end of the ObservableCollection.
        /// </summary>
        public virtual void AddRange(IEnumerable<T> items)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            InvokeOnMainThread(() =>
            {
                int startIndex;
                // The input is materialised once, so the event payload is exactly the list that
                // was added, even for lazy or changing sources.
                var itemsAsList = items.ToList();

                lock (_locker)
                {
                    // The start index is read under the same lock as the adds, so the Add event
                    // points where the batch actually begins.
                    startIndex = Items.Count;

                    using (SuppressEvents())
                    {
                        foreach (var i in itemsAsList)
                            Items.Add(i);
                    }
                }

                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, itemsAsList, startIndex));
            });
        }

        /// <summary>
        /// Inserts the elements into the ObservableCollection starting at the specified index.
        /// </summary>
        public void AddRange(IEnumerable<T> items, int index)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            InvokeOnMainThread(() =>
            {
                int startIndex = index;
                var itemsAsList = items.ToList();

                lock (_locker)
                {
                    using (SuppressEvents())
                    {
                        foreach (var i in itemsAsList)
                            Items.Insert(startIndex++, i);
                    }
                }

                // The event uses the original index, because startIndex has been advanced past the
                // inserted items.
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, itemsAsList, index));
            });
        }

        /// <summary>
        /// Clears the current collection and replaces it with the specified item.
        /// </summary>
        public virtual void ReplaceWith(IEnumerable<T> items)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            InvokeOnMainThread(() =>
            {
                lock (_locker)
                {
                    using (SuppressEvents())
                    {
                        Items.Clear();
                        foreach (var i in items.ToList())
                            Items.Add(i);
                    }
                }

                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            });
        }

        /// <summary>
        /// Replaces the range of the given old size starting at the specified index with the specified items.
        /// </summary>
        public virtual void ReplaceRange(IEnumerable<T> items, int firstIndex, int oldSize)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            InvokeOnMainThread(() =>
            {
                lock (_locker)
                {
                    using (SuppressEvents())
                    {
                        // Worked example: firstIndex 2, oldSize 5, two items. Then last is 6, and
                        // positions 6, 5 and 4 are removed, leaving last 3. Positions 2 and 3 are
                        // then overwritten. With seven items nothing is removed, 2 to 6 are
                        // overwritten and 7 and 8 are inserted.
                        var last = firstIndex + oldSize - 1;
                        // items.Count() re-enumerates the source on every iteration.
                        while (firstIndex + items.Count() <= last)
                        {
                            Items.RemoveAt(last--);
                        }

                        foreach (var item in items)
                        {
                            if (firstIndex <= last)
                                SetItem(firstIndex++, item);
                            else
                                Items.Insert(firstIndex++, item);
                        }
                    }
                }

                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            });
        }

        /// <summary>
        /// Updates the current collection in place so that it matches the specified items.
        /// </summary>
        public virtual void SwitchTo(IEnumerable<T> items)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            InvokeOnMainThread(() =>
            {
                lock (_locker)
                {
                    var index = 0;
                    // newCount starts as the old count and is later shrunk to trim the tail.
                    // Example: old [a,b,c,d] and new [a,x] replace position 1, then remove 3 and
                    // 2.
                    var newCount = Items.Count;

                    // Direct writes to Items raise nothing, so no suppression scope is needed
                    // here. One Reset follows.
                    foreach (var item in items)
                    {
                        if (index >= newCount) // new
                        {
                            Items.Add(item);
                        }
                        else if (!Equals(Items[index], item))
                        {
                            Items[index] = item;
                        }

                        index++;
                    }

                    while (newCount > index)
                        Items.RemoveAt(--newCount);
                }

                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            });
        }

        /// <summary>
        /// Removes all elements from the list that are present in the specified collection.
        /// </summary>
        public virtual void RemoveItems(IEnumerable<T> items)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            InvokeOnMainThread(() =>
            {
                var itemsAsArray = items.ToArray();
                if (itemsAsArray.Length == 0)
                    return;
                int index;
                var removed = new List<KeyValuePair<int, T>>();
                lock (_locker)
                {
                    // Each event index is where that item sat at the moment it was removed.
                    using (SuppressEvents())
                    {
                        foreach (var i in itemsAsArray)
                        {
                            index = Items.IndexOf(i);
                            if (index < 0)
                                continue;
                            Items.RemoveAt(index);
                            removed.Add(new KeyValuePair<int, T>(index, i));
                        }
                    }
                }

                foreach (var r in removed)
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, r.Value, r.Key));
            });
        }

        /// <summary>
        /// Caution: Remove elements start index.
        /// </summary>
        /// <param name="start">Start.</param>
        /// <param name="count">Count.</param>
        public virtual void RemoveRange(int start, int count)
        {
            if (start < 0)
                throw new ArgumentOutOfRangeException(nameof(start));
            if (count < 0)
                throw new ArgumentOutOfRangeException(nameof(count));

            InvokeOnMainThread(() =>
            {
                // Removed items are captured before deletion so the Remove event can carry them.
                var removed = new List<T>(count);

                lock (_locker)
                {
                    var end = start + count - 1;
                    if (end < 0 || end > Items.Count)
                        throw new ArgumentOutOfRangeException(nameof(count));

                    for (var i = start; i <= end; i++)
                    {
                        removed.Add(Items[i]);
                    }

                    using (SuppressEvents())
                    {
                        // Removal runs from the end back to start so the lower indexes stay valid
                        // while deleting.
                        for (var p = end; p >= start; --p)
                            Items.RemoveAt(p);
                    }
                }

                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removed, start));
            });
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        public new IEnumerator<T> GetEnumerator()
        {
            //we need this override to make sure client code doesn't iterate over all items of Items
            //while the other threads modify the collection. Instead we iterate over copy of Items via ToList.

            lock (_locker)
            {
                return this.Items.ToList().GetEnumerator();
            }
        }

        /// <summary>
        /// Removes the element and raises the collection changed notification.
        /// </summary>
        /// <param name="item">Item.</param>
        public bool Remove(T item)
        {
            T value;
            int index;
            
            // The item is located immediately, but the removal itself is queued to the main
            // thread. True is returned once the item is found, before it is gone.
            lock (_locker)
            {
                index = Items.IndexOf(item);
                if (index < 0)
                    return false;
            }
            
            InvokeOnMainThread(() =>
            {
                lock (_locker)
                {
                    CheckReentrancy();
                    index = Items.IndexOf(item);
                    if (index < 0)
                        return;
                    value = Items[index];
                    Items.RemoveAt(index);
                }
                
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
            });

            return true;
        }

        /// <summary>
        /// Notifies the collection changed.
        /// </summary>
        /// <param name="ev">Notify collection changed event arguments.</param>
        public void NotifyCollectionChanged(NotifyCollectionChangedEventArgs ev)
        {
            OnCollectionChanged(ev);
        }

        /// <summary>
        /// Fire-and-forget: callers never wait for the action. An exception thrown inside it is
        /// logged here instead of reaching the caller.
        /// </summary>
        protected virtual async void InvokeOnMainThread(Action action)
        {
            try
            {
                await HProvider.Shared.InvokeOnMainThreadAsync(action).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// Property notifications follow the same suppression rule and are also marshalled to the
        /// main thread.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (!this.EventsAreSuppressed)
            {
                InvokeOnMainThread(() => { base.OnPropertyChanged(e); });
            }
        }

        private void CheckIndex(int index)
        {
            if (index < 0 || index >= this.Items.Count)
                throw new ArgumentOutOfRangeException();
        }

        private static bool IsCompatibleObject(object value)
        {
            if (!(value is T) && (value != null || default(T) != null))
                return false;
            return true;
        }

        /// <summary>
        /// Construction increments the counter and Dispose decrements it. Each instance must be
        /// disposed exactly once, as a using block does. Disposing a copy as well would decrement
        /// twice.
        /// </summary>
        protected readonly struct SuppressEventsDisposable : IDisposable
        {
            private readonly MvxThreadSafeObservableCollection<T> _collection;

            public SuppressEventsDisposable(MvxThreadSafeObservableCollection<T> collection)
            {
                _collection = collection;
                collection._suppressEvents++;
            }

            public void Dispose()
            {
                _collection._suppressEvents--;
            }
        }
    }
}
