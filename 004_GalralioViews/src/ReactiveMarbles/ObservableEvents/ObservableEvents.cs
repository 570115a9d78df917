/*
 * Gives Rx observables for events on some controls through an Events() extension. For any type, a
 * generic Events<T> returns NullEvents. The non-generic overloads for the two lazy layouts and for
 * PanGestureRecognizer win by overload resolution and return typed wrappers. Each wrapper property
 * wraps one event in Observable.Create. Subscribing attaches a handler that sends the event args
 * to OnNext, and disposing the subscription detaches that handler. The streams never complete by
 * themselves, so subscribers must dispose to let go of the control's event.
 */
using System;
using ReactiveMarbles.ObservableEvents;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using System.ComponentModel;

namespace ReactiveMarbles.ObservableEvents
{
    /// <summary>
    /// Can be applied only at assembly level, and it only carries the Type that is passed in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    class GenerateStaticEventObservablesAttribute : Attribute
    {
        public GenerateStaticEventObservablesAttribute(Type type) => Type = type;

        public Type Type { get; }
    }

    internal static class ObservableGeneratorExtensions
    {
        /// <summary>
        /// Fallback for types that have no specific overload; the host argument is ignored.
        /// </summary>
        public static NullEvents Events<T>(this T eventHost)
        {
            return new NullEvents();
        }
        
        /// <summary>
        /// A non-generic exact match is preferred over Events&lt;T&gt;, so these overloads are
        /// chosen for their own control types.
        /// </summary>
        public static Galralio.Views.Controls.RxLazyBindableFlexLayoutEvents Events(this Galralio.Views.Controls.LazyBindableFlexLayout item)
        {
            return new Galralio.Views.Controls.RxLazyBindableFlexLayoutEvents(item);
        }
        
        public static Galralio.Views.Controls.RxLazyBindableStackLayoutEvents Events(this Galralio.Views.Controls.LazyBindableStackLayout item)
        {
            return new Galralio.Views.Controls.RxLazyBindableStackLayoutEvents(item);
        }
        
        public static Xamarin.Forms.RxPanGestureRecognizerEvents Events(this Xamarin.Forms.PanGestureRecognizer item)
        {
            return new Xamarin.Forms.RxPanGestureRecognizerEvents(item);
        }
    }
}

namespace Xamarin.Forms
{
    /// <summary>
    /// Holds a reference to the recognizer and exposes each of its events as an observable.
    /// </summary>
    class RxPanGestureRecognizerEvents
    {
        private readonly PanGestureRecognizer _data;
        
        public RxPanGestureRecognizerEvents(PanGestureRecognizer data) => _data = data;
        
        /// <summary>
        /// Each read returns a new cold observable, and each subscription adds its own separate
        /// handler.
        /// </summary>
        public IObservable<PropertyChangedEventArgs> PropertyChanged => 
            Observable.Create<PropertyChangedEventArgs>(obs =>
            {
        // The sender is dropped; only the event args go to the observer.
        void Handler(object sender, PropertyChangedEventArgs e) => obs.OnNext(e);

        _data.PropertyChanged += Handler;
            
        // Removes the same local handler instance that was added, so disposing undoes exactly this
        // subscription.
        return Disposable.Create(() => _data.PropertyChanged -= Handler);
            });
        
        public IObservable<PropertyChangingEventArgs> PropertyChanging => 
            Observable.Create<PropertyChangingEventArgs>(obs =>
            {
        void Handler(object sender, PropertyChangingEventArgs e) => obs.OnNext(e);

        _data.PropertyChanging += Handler;
            
        return Disposable.Create(() => _data.PropertyChanging -= Handler);
            });
        
        public IObservable<EventArgs> BindingContextChanged => 
            Observable.Create<EventArgs>(obs =>
            {
        void Handler(object sender, EventArgs e) => obs.OnNext(e);

        _data.BindingContextChanged += Handler;
            
        return Disposable.Create(() => _data.BindingContextChanged -= Handler);
            });
        
        public IObservable<ElementEventArgs> ChildAdded => 
            Observable.Create<ElementEventArgs>(obs =>
            {
        void Handler(object sender, ElementEventArgs e) => obs.OnNext(e);

        _data.ChildAdded += Handler;
            
        return Disposable.Create(() => _data.ChildAdded -= Handler);
            });
        
        public IObservable<ElementEventArgs> ChildRemoved => 
            Observable.Create<ElementEventArgs>(obs =>
            {
        void Handler(object sender, ElementEventArgs e) => obs.OnNext(e);

        _data.ChildRemoved += Handler;
            
        return Disposable.Create(() => _data.ChildRemoved -= Handler);
            });
        
        public IObservable<ElementEventArgs> DescendantAdded => 
            Observable.Create<ElementEventArgs>(obs =>
            {
        void Handler(object sender, ElementEventArgs e) => obs.OnNext(e);

        _data.DescendantAdded += Handler;
            
        return Disposable.Create(() => _data.DescendantAdded -= Handler);
            });
        
        public IObservable<ElementEventArgs> DescendantRemoved => 
            Observable.Create<ElementEventArgs>(obs =>
            {
        void Handler(object sender, ElementEventArgs e) => obs.OnNext(e);

        _data.DescendantRemoved += Handler;
            
        return Disposable.Create(() => _data.DescendantRemoved -= Handler);
            });
        
        public IObservable<EventArgs> PlatformSet => 
            Observable.Create<EventArgs>(obs =>
            {
        void Handler(object sender, EventArgs e) => obs.OnNext(e);

        _data.PlatformSet += Handler;
            
        return Disposable.Create(() => _data.PlatformSet -= Handler);
            });
        
        /// <summary>
        /// Emits each pan update from the recognizer, with its args passed through unchanged.
        /// </summary>
        public IObservable<PanUpdatedEventArgs> PanUpdated => 
            Observable.Create<PanUpdatedEventArgs>(obs =>
            {
        void Handler(object sender, PanUpdatedEventArgs e) => obs.OnNext(e);

        this._data.PanUpdated += Handler;
            
        return Disposable.Create(() => this._data.PanUpdated -= Handler);
            });
    }
}
