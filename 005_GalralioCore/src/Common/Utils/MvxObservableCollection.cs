using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Galralio.Core.Common.Utils
{
    /// <summary>
    /// Observable collection with range changes that raise one event for the whole range. Unlike
    /// <see cref="MvxThreadSafeObservableCollection{T}"/> it changes on the caller's thread.
    /// </summary>
    public class MvxObservableCollection<T> : ObservableCollection<T>
    {
        private bool _suppressEvents;

        public MvxObservableCollection()
        {
        }

        public MvxObservableCollection(IEnumerable<T> items) : base(items)
        {
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!_suppressEvents)
                base.OnCollectionChanged(e);
        }

        /// <summary>
        /// Adds the elements to the end of the collection.
        /// </summary>
        public virtual void AddRange(IEnumerable<T> items)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var itemsAsList = items.ToList();
            var startIndex = Count;
            ChangeQuietly(() => itemsAsList.ForEach(Add),
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, itemsAsList, startIndex));
        }

        /// <summary>
        /// Clears the collection and fills it with the given items.
        /// </summary>
        public virtual void ReplaceWith(IEnumerable<T> items)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var itemsAsList = items.ToList();
            ChangeQuietly(() =>
            {
                Clear();
                itemsAsList.ForEach(Add);
            }, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Makes the change without per-item events, then raises one event for all of it.
        /// </summary>
        private void ChangeQuietly(Action change, NotifyCollectionChangedEventArgs e)
        {
            _suppressEvents = true;
            try
            {
                change();
            }
            finally
            {
                _suppressEvents = false;
            }

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(e);
        }
    }
}
