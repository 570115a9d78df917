/*
 * Helpers for Rx observables and DynamicData change sets. They filter on consecutive pairs or on
 * the latest value of a boolean stream, subscribe with errors logged through Serilog rather than
 * thrown, take Throttle and Delay times in milliseconds, run async handlers in sequence, and
 * transform cached items by updating them in place. Every error reaching SubscribeWithErrorLogging
 * goes to the private OnError handler.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using DynamicData;
using DynamicData.Kernel;
using Galralio.Core.Common.Logger;
using Serilog;

namespace Galralio.Core.Extensions
{
    [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
    public static class ReactiveExtension
    {
        /// <summary>
        /// Logs under the SubscribeWithErrorLogging tag and gives only the short name of T, e.g.
        /// Observable&lt;Int32&gt; for an int stream. The error is not rethrown.
        /// </summary>
        private static void OnError<T>(Exception ex)
        {
            const string tag = nameof(SubscribeWithErrorLogging);

            var observableType = typeof(T);

            Log.Logger!
                .WithTag(tag)
                .Error(ex,
                    "Observable<{ObservableType}> error",
                    observableType.Name);
        }

        public static IObservable<T> WhereLastTwo<T>(this IObservable<T> source, Predicate<(T previous, T current)> predicate)
        {
            // Scan carries a (previous, current) pair seeded with defaults, so the first item is
            // paired with default(T). For ints 1,2,3 the predicate sees (0,1), (1,2), (2,3), and
            // each passing pair emits its current value.
            return source
                .Scan((previous: default(T), current: default(T)), (acc, current) => (acc.current, current))
                .Where(t => predicate(t))
                .Select(t => t.current);
        }

        // Log all errors and forget.
        public static IDisposable SubscribeWithErrorLogging<T>(this IObservable<T> source)
        {
            return source.SubscribeWithErrorLogging(_ => { });
        }

        public static IDisposable SubscribeWithErrorLogging<T>(this IObservable<T> source, Action<T> onNext)
        {
            if (source is null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            if (onNext is null)
            {
                throw new ArgumentNullException(nameof(onNext));
            }

            // The completion callback does nothing, and an error ends the subscription once it has
            // been logged.
            return source.Subscribe(new AnonymousObserver<T>(onNext, OnError<T>, () => { }));
        }

        public static IObservable<Unit> ToSignal<T>(this IObservable<T> observable) => observable.Select(_ => Unit.Default);

        /// <summary>
        /// Throttle emits an item only after the source has been quiet for dueTimeMs, which
        /// defaults to 250.
        /// </summary>
        public static IObservable<TSource> ThrottleMs<TSource>(this IObservable<TSource> source, int dueTimeMs = 250)
        {
            return source.Throttle(TimeSpan.FromMilliseconds(dueTimeMs));
        }

        public static IObservable<TSource> DelayMs<TSource>(this IObservable<TSource> source, int dueTimeMs)
        {
            return source.Delay(TimeSpan.FromMilliseconds(dueTimeMs));
        }

        /// <summary>
        /// WithLatestFrom drops source items that arrive before other has emitted. After that, an
        /// item passes only when other's latest value equals val.
        /// </summary>
        public static IObservable<T> Where<T>(this IObservable<T> observable, IObservable<bool> other, bool val = true) => observable.WithLatestFrom(other).Where(a => a.Item2 == val).Select(a => a.Item1);

        public static IDisposable SubscribeAsync<T>(this IObservable<T> source, Func<T, Task> actionAsync)
        {
            // Concat subscribes to each FromAsync only after the previous one completes, so the
            // actionAsync calls run one at a time, in arrival order.
            return Observable.Concat(source.Select(a => Observable.FromAsync(() => actionAsync(a)))).Subscribe();
        }

        /// <summary>
        /// A null cancelable counts as not alive, so IsNotAlive returns true for null.
        /// </summary>
        public static bool IsAlive(this ICancelable source) => source != null && !source.IsDisposed;
        
        public static bool IsNotAlive(this ICancelable source) => !source.IsAlive();
        
        public static IObservable<IChangeSet<TDestination, TKey>> TransformWithInlineUpdate<TObject, TKey, TDestination>(this IObservable<IChangeSet<TObject, TKey>> source, Func<TObject, TDestination> transformFactory,
            Action<TDestination, TObject> updateAction = null, Action<TDestination, TObject> refreshAction = null)
        {
            // Scan keeps a single ChangeAwareCache across all batches. It is created on the first
            // batch, with that batch's size as its capacity.
            return source.Scan((ChangeAwareCache<TDestination, TKey>) null, (cache, changes) =>
            {
                if (cache is null)
                {
                    cache = new ChangeAwareCache<TDestination, TKey>(changes.Count);
                }

                foreach (Change<TObject, TKey> change in changes)
                {
                    TDestination destination;
                    switch (change.Reason)
                    {
                        case ChangeReason.Add:
                            cache.AddOrUpdate(transformFactory(change.Current), change.Key);
                            break;
                        case ChangeReason.Update:
                            // An update mutates the existing destination through updateAction and
                            // marks it refreshed, so downstream sees a Refresh rather than a new
                            // object. Without updateAction the update is dropped and the old
                            // destination stays.
                            if (updateAction != null)
                            {
                                // A key missing from the cache throws MissingKeyException, which
                                // errors the resulting observable.
                                destination = cache.Lookup(change.Key).ValueOrThrow(() => new MissingKeyException($"{change.Key} is not found."));
                                updateAction(destination, change.Current);
                                cache.Refresh(change.Key);
                            }
                            break;
                        case ChangeReason.Remove:
                            cache.Remove(change.Key);
                            break;
                        case ChangeReason.Refresh:
                            if (refreshAction != null)
                            {
                                destination = cache.Lookup(change.Key).ValueOrThrow(() => new MissingKeyException($"{change.Key} is not found."));
                                refreshAction(destination, change.Current);
                                cache.Refresh(change.Key);
                            }
                            break;
                    }
                }
                // Returning the same cache lets the next batch build on it, and CaptureChanges
                // then emits only the changes recorded for this batch.
                return cache;
            }).Select(cache => cache.CaptureChanges());
        }
    }
}
