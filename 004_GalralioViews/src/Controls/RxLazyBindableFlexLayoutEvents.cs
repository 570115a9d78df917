/*
 * Exposes the events of one LazyBindableFlexLayout as Rx observables, so callers can compose them
 * with LINQ operators instead of attaching handlers by hand. Every property follows the same
 * pattern: Observable.Create makes a cold sequence that attaches a fresh handler to the layout
 * when subscribed and detaches it when the subscription is disposed. Nothing is attached until
 * someone subscribes, and each subscriber gets its own handler. None of the sequences ever calls
 * OnCompleted or OnError, so a subscription lasts until it is disposed.
 */
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Galralio.Views.Controls
{
    internal class RxLazyBindableFlexLayoutEvents
    {
        /// <summary>
        /// The wrapped layout, shared by every observable below and read only at subscribe time.
        /// </summary>
        private readonly LazyBindableFlexLayout _data;

        /// <summary>
        /// The argument is stored without a null check, so a null layout fails only when an
        /// observable is first subscribed, not here.
        /// </summary>
        public RxLazyBindableFlexLayoutEvents(LazyBindableFlexLayout data)
        {
            _data = data;
        }

        public IObservable<System.ComponentModel.PropertyChangedEventArgs> PropertyChanged =>
            Observable.Create<PropertyChangedEventArgs>(obs =>
            {
                // Only the event args are forwarded; the sender is dropped, since it is always the
                // wrapped layout.
                void handler(object sender, PropertyChangedEventArgs e) => obs.OnNext(e);

                // The cast turns the local function into the event's delegate type; the removal
                // below builds an equal delegate from the same function and closure, which is what
                // lets the -= find and detach this exact handler.
                _data.PropertyChanged += (PropertyChangedEventHandler)handler;
                // Disposing the subscription unhooks the handler, so the layout stops holding a
                // reference to the observer.
                return Disposable.Create(() => _data.PropertyChanged -= (PropertyChangedEventHandler)handler);
            });

        /// <summary>
        /// Uses the Xamarin.Forms PropertyChangingEventArgs, not the System.ComponentModel type,
        /// because that is what the layout's PropertyChanging event carries.
        /// </summary>
        public IObservable<Xamarin.Forms.PropertyChangingEventArgs> PropertyChanging =>
            Observable.Create<Xamarin.Forms.PropertyChangingEventArgs>(obs =>
            {
                void handler(object? sender, Xamarin.Forms.PropertyChangingEventArgs e) => obs.OnNext(e);

                _data.PropertyChanging += (Xamarin.Forms.PropertyChangingEventHandler)handler;
                return Disposable.Create(() => _data.PropertyChanging -= (Xamarin.Forms.PropertyChangingEventHandler)handler);
            });

        public IObservable<EventArgs> BindingContextChanged =>
            Observable.Create<EventArgs>(obs =>
            {
                // OnNext runs on whatever thread raises the event; there is no scheduling or
                // marshalling here.
                void handler(object? sender, EventArgs e) => obs.OnNext(e);

                _data.BindingContextChanged += (EventHandler)handler;
                return Disposable.Create(() => _data.BindingContextChanged -= (EventHandler)handler);
            });

        /// <summary>
        /// Each read of this property builds a new observable, so two reads are two independent
        /// sequences and two separate handlers once subscribed.
        /// </summary>
        public IObservable<Xamarin.Forms.ElementEventArgs> ChildAdded =>
            Observable.Create<ElementEventArgs>(obs =>
            {
                void handler(object? sender, ElementEventArgs e) => obs.OnNext(e);

                _data.ChildAdded += (EventHandler<ElementEventArgs>)handler;
                return Disposable.Create(() => _data.ChildAdded -= (EventHandler<ElementEventArgs>)handler);
            });

        public IObservable<Xamarin.Forms.ElementEventArgs> ChildRemoved =>
            Observable.Create<ElementEventArgs>(obs =>
            {
                void handler(object? sender, ElementEventArgs e) => obs.OnNext(e);

                _data.ChildRemoved += (EventHandler<ElementEventArgs>)handler;
                return Disposable.Create(() => _data.ChildRemoved -= (EventHandler<ElementEventArgs>)handler);
            });

        /// <summary>
        /// Descendant events are forwarded the same way as child events; which elements trigger
        /// them is decided by Xamarin.Forms, not by this wrapper.
        /// </summary>
        public IObservable<Xamarin.Forms.ElementEventArgs> DescendantAdded =>
            Observable.Create<ElementEventArgs>(obs =>
            {
                void handler(object? sender, ElementEventArgs e) => obs.OnNext(e);

                _data.DescendantAdded += (EventHandler<ElementEventArgs>)handler;
                return Disposable.Create(() => _data.DescendantAdded -= (EventHandler<ElementEventArgs>)handler);
            });

        public IObservable<Xamarin.Forms.ElementEventArgs> DescendantRemoved =>
            Observable.Create<ElementEventArgs>(obs =>
            {
                void handler(object? sender, ElementEventArgs e) => obs.OnNext(e);

                _data.DescendantRemoved += (EventHandler<ElementEventArgs>)handler;
                return Disposable.Create(() => _data.DescendantRemoved -= (EventHandler<ElementEventArgs>)handler);
            });

        public IObservable<EventArgs> PlatformSet =>
            Observable.Create<EventArgs>(obs =>
            {
                void handler(object? sender, EventArgs e) => obs.OnNext(e);

                _data.PlatformSet += (EventHandler)handler;
                return Disposable.Create(() => _data.PlatformSet -= (EventHandler)handler);
            });

        /// <summary>
        /// Carries plain EventArgs, so subscribers learn only that a reorder happened and must read
        /// the layout's children to see the new order.
        /// </summary>
        public IObservable<EventArgs> ChildrenReordered =>
            Observable.Create<EventArgs>(obs =>
            {
                void handler(object? sender, EventArgs e) => obs.OnNext(e);

                _data.ChildrenReordered += (EventHandler)handler;
                return Disposable.Create(() => _data.ChildrenReordered -= (EventHandler)handler);
            });

        /// <summary>
        /// Focused and Unfocused below are separate sequences; merge them to track focus state in
        /// one stream.
        /// </summary>
        public IObservable<Xamarin.Forms.FocusEventArgs> Focused =>
            Observable.Create<FocusEventArgs>(obs =>
            {
                void handler(object? sender, FocusEventArgs e) => obs.OnNext(e);

                _data.Focused += (EventHandler<FocusEventArgs>)handler;
                return Disposable.Create(() => _data.Focused -= (EventHandler<FocusEventArgs>)handler);
            });

        public IObservable<EventArgs> MeasureInvalidated =>
            Observable.Create<EventArgs>(obs =>
            {
                void handler(object? sender, EventArgs e) => obs.OnNext(e);

                _data.MeasureInvalidated += (EventHandler)handler;
                return Disposable.Create(() => _data.MeasureInvalidated -= (EventHandler)handler);
            });

        public IObservable<EventArgs> SizeChanged =>
            Observable.Create<EventArgs>(obs =>
            {
                void handler(object? sender, EventArgs e) => obs.OnNext(e);

                _data.SizeChanged += (EventHandler)handler;
                return Disposable.Create(() => _data.SizeChanged -= (EventHandler)handler);
            });

        public IObservable<Xamarin.Forms.FocusEventArgs> Unfocused =>
            Observable.Create<FocusEventArgs>(obs =>
            {
                void handler(object? sender, FocusEventArgs e) => obs.OnNext(e);

                _data.Unfocused += (EventHandler<FocusEventArgs>)handler;
                return Disposable.Create(() => _data.Unfocused -= (EventHandler<FocusEventArgs>)handler);
            });

        /// <summary>
        /// EventArg&lt;VisualElement&gt; comes from Xamarin.Forms.Internals, which is why that
        /// namespace is imported at the top.
        /// </summary>
        public IObservable<EventArg<Xamarin.Forms.VisualElement>> BatchCommitted =>
            Observable.Create<EventArg<VisualElement>>(obs =>
            {
                void handler(object? sender, EventArg<VisualElement> e) => obs.OnNext(e);

                _data.BatchCommitted += (EventHandler<EventArg<VisualElement>>)handler;
                return Disposable.Create(() => _data.BatchCommitted -= (EventHandler<EventArg<VisualElement>>)handler);
            });

        /// <summary>
        /// FocusRequestArgs is a nested type of VisualElement, so it is written with its
        /// VisualElement qualifier.
        /// </summary>
        public IObservable<VisualElement.FocusRequestArgs> FocusChangeRequested =>
            Observable.Create<VisualElement.FocusRequestArgs>(obs =>
            {
                void handler(object? sender, VisualElement.FocusRequestArgs e) => obs.OnNext(e);

                _data.FocusChangeRequested += (EventHandler<VisualElement.FocusRequestArgs>)handler;
                return Disposable.Create(() => _data.FocusChangeRequested -= (EventHandler<VisualElement.FocusRequestArgs>)handler);
            });

        /// <summary>
        /// Like every other property here, this sequence never completes on its own; dispose the
        /// subscription to release the handler.
        /// </summary>
        public IObservable<EventArgs> LayoutChanged =>
            Observable.Create<EventArgs>(obs =>
            {
                void handler(object? sender, EventArgs e) => obs.OnNext(e);

                _data.LayoutChanged += (EventHandler)handler;
                return Disposable.Create(() => _data.LayoutChanged -= (EventHandler)handler);
            });
    }
}
