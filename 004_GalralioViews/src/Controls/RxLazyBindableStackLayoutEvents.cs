/*
 * Turns each event of a LazyBindableStackLayout into an IObservable so callers can compose them
 * with Rx operators. Every property builds a fresh cold observable each time it is read. Nothing
 * is attached to the layout until someone subscribes; each subscription then attaches its own
 * handler, and disposing the subscription detaches it again. The sender is dropped and only the
 * event arguments are pushed, synchronously on whichever thread raises the event. No sequence here
 * ever completes or errors, so a subscription lasts until it is disposed.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;

namespace Galralio.Views.Controls
{
    /// <summary>
    /// Holds only the wrapped layout and keeps no list of subscriptions, so all the bookkeeping
    /// lives in the disposables handed back to subscribers.
    /// </summary>
    internal class RxLazyBindableStackLayoutEvents
    {
        private readonly LazyBindableStackLayout _data;

        /// <summary>
        /// The layout is not checked for null here. A null value only shows up as a
        /// NullReferenceException when a subscriber first attaches a handler.
        /// </summary>
        public RxLazyBindableStackLayoutEvents(LazyBindableStackLayout data)
        {
            _data = data;
        }

        /// <summary>
        /// Two subscriptions to this property attach two separate handlers, so one PropertyChanged
        /// raise reaches each subscriber once rather than being shared between them.
        /// </summary>
        public IObservable<PropertyChangedEventArgs> PropertyChanged => Observable.Create<PropertyChangedEventArgs>(obs => 
{
            // Using a local function instead of a lambda gives the handler a name, so the very
            // same delegate instance can be removed in the disposal below.
            void Handler(object sender, PropertyChangedEventArgs e) => obs.OnNext(e);
            this._data.PropertyChanged += Handler;
            // Disposing the returned subscription unsubscribes; until then the layout's event
            // keeps the observer alive and keeps pushing values to it.
            return Disposable.Create(() => this._data.PropertyChanged -= Handler);
});

        /// <summary>
        /// Raised before a property value changes, so an observer that reads the layout from its
        /// handler still sees the old value.
        /// </summary>
        public IObservable<PropertyChangingEventArgs> PropertyChanging => Observable.Create<PropertyChangingEventArgs>(obs => 
{
            void Handler(object sender, PropertyChangingEventArgs e) => obs.OnNext(e);
            this._data.PropertyChanging += Handler;
            return Disposable.Create(() => this._data.PropertyChanging -= Handler);
});

        public IObservable<EventArgs> BindingContextChanged => Observable.Create<EventArgs>(obs => 
{
            void Handler(object sender, EventArgs e) => obs.OnNext(e);
            this._data.BindingContextChanged += Handler;
            return Disposable.Create(() => this._data.BindingContextChanged -= Handler);
});

        /// <summary>
        /// ChildAdded and ChildRemoved cover direct children only, while the Descendant pair below
        /// also fires for nested elements.
        /// </summary>
        public IObservable<ElementEventArgs> ChildAdded => Observable.Create<ElementEventArgs>(obs => 
{
            void Handler(object sender, ElementEventArgs e) => obs.OnNext(e);
            this._data.ChildAdded += Handler;
            return Disposable.Create(() => this._data.ChildAdded -= Handler);
});

        public IObservable<ElementEventArgs> ChildRemoved => Observable.Create<ElementEventArgs>(obs => 
{
            void Handler(object sender, ElementEventArgs e) => obs.OnNext(e);
            this._data.ChildRemoved += Handler;
            return Disposable.Create(() => this._data.ChildRemoved -= Handler);
});

        public IObservable<ElementEventArgs> DescendantAdded => Observable.Create<ElementEventArgs>(obs => 
{
            void Handler(object sender, ElementEventArgs e) => obs.OnNext(e);
            this._data.DescendantAdded += Handler;
            return Disposable.Create(() => this._data.DescendantAdded -= Handler);
});

        public IObservable<ElementEventArgs> DescendantRemoved => Observable.Create<ElementEventArgs>(obs => 
{
            void Handler(object sender, ElementEventArgs e) => obs.OnNext(e);
            this._data.DescendantRemoved += Handler;
            return Disposable.Create(() => this._data.DescendantRemoved -= Handler);
});

        public IObservable<EventArgs> PlatformSet => Observable.Create<EventArgs>(obs => 
{
            void Handler(object sender, EventArgs e) => obs.OnNext(e);
            this._data.PlatformSet += Handler;
            return Disposable.Create(() => this._data.PlatformSet -= Handler);
});

        public IObservable<EventArgs> ChildrenReordered => Observable.Create<EventArgs>(obs => 
{
            void Handler(object sender, EventArgs e) => obs.OnNext(e);
            this._data.ChildrenReordered += Handler;
            return Disposable.Create(() => this._data.ChildrenReordered -= Handler);
});

        public IObservable<FocusEventArgs> Focused => Observable.Create<FocusEventArgs>(obs => 
{
            void Handler(object sender, FocusEventArgs e) => obs.OnNext(e);
            this._data.Focused += Handler;
            return Disposable.Create(() => this._data.Focused -= Handler);
});

        public IObservable<EventArgs> MeasureInvalidated => Observable.Create<EventArgs>(obs => 
{
            void Handler(object sender, EventArgs e) => obs.OnNext(e);
            this._data.MeasureInvalidated += Handler;
            return Disposable.Create(() => this._data.MeasureInvalidated -= Handler);
});

        public IObservable<EventArgs> SizeChanged => Observable.Create<EventArgs>(obs => 
{
            void Handler(object sender, EventArgs e) => obs.OnNext(e);
            this._data.SizeChanged += Handler;
            return Disposable.Create(() => this._data.SizeChanged -= Handler);
});

        public IObservable<FocusEventArgs> Unfocused => Observable.Create<FocusEventArgs>(obs => 
{
            void Handler(object sender, FocusEventArgs e) => obs.OnNext(e);
            this._data.Unfocused += Handler;
            return Disposable.Create(() => this._data.Unfocused -= Handler);
});

        /// <summary>
        /// The payload is Xamarin.Forms' generic EventArg wrapper from the Internals namespace,
        /// which is why that namespace is imported.
        /// </summary>
        public IObservable<EventArg<VisualElement>> BatchCommitted => Observable.Create<EventArg<VisualElement>>(obs => 
{
            void Handler(object sender, EventArg<VisualElement> e) => obs.OnNext(e);
            this._data.BatchCommitted += Handler;
            return Disposable.Create(() => this._data.BatchCommitted -= Handler);
});

        public IObservable<VisualElement.FocusRequestArgs> FocusChangeRequested => Observable.Create<VisualElement.FocusRequestArgs>(obs => 
{
            void Handler(object sender, VisualElement.FocusRequestArgs e) => obs.OnNext(e);
            this._data.FocusChangeRequested += Handler;
            return Disposable.Create(() => this._data.FocusChangeRequested -= Handler);
});

        /// <summary>
        /// Uses the same pattern as every other property in this class: attach the handler on
        /// subscribe, detach it on dispose.
        /// </summary>
        public IObservable<EventArgs> LayoutChanged => Observable.Create<EventArgs>(obs => 
{
            void Handler(object sender, EventArgs e) => obs.OnNext(e);
            this._data.LayoutChanged += Handler;
            return Disposable.Create(() => this._data.LayoutChanged -= Handler);
});
    }
}
