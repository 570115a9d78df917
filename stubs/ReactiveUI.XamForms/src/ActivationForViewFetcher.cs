// Stand-in for ReactiveUI.XamForms' activation fetcher: a page or cell is active between its
// Appearing and Disappearing; a view is active while it is visible.
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using ReactiveUI;
using Xamarin.Forms;

namespace ReactiveUI.XamForms
{
    public class ActivationForViewFetcher : IActivationForViewFetcher
    {
        public int GetAffinityForView(Type view) =>
            typeof(Page).IsAssignableFrom(view) || typeof(View).IsAssignableFrom(view) || typeof(Cell).IsAssignableFrom(view) ? 10 : 0;

        public IObservable<bool> GetActivationForView(IActivatableView view)
        {
            // ReactiveUI.XamForms also takes activation from views that implement ICanActivate,
            // and gives a sequence that never emits for any other view. This stub has no
            // ICanActivate case and gives a single false instead.
            switch (view)
            {
                case Page page:
                    return FromAppearing(h => page.Appearing += h, h => page.Appearing -= h, h => page.Disappearing += h, h => page.Disappearing -= h);
                case Cell cell:
                    return FromAppearing(h => cell.Appearing += h, h => cell.Appearing -= h, h => cell.Disappearing += h, h => cell.Disappearing -= h);
                case View element:
                    return Observable.FromEventPattern<PropertyChangedEventHandler, PropertyChangedEventArgs>(h => element.PropertyChanged += h, h => element.PropertyChanged -= h)
                        .Where(e => e.EventArgs.PropertyName == nameof(VisualElement.IsVisible))
                        .Select(_ => element.IsVisible)
                        .StartWith(element.IsVisible)
                        .DistinctUntilChanged();
                default:
                    return Observable.Return(false);
            }
        }

        static IObservable<bool> FromAppearing(Action<EventHandler> addAppearing, Action<EventHandler> removeAppearing, Action<EventHandler> addDisappearing, Action<EventHandler> removeDisappearing)
        {
            var appearing = Observable.FromEventPattern<EventHandler, EventArgs>(addAppearing, removeAppearing).Select(_ => true);
            var disappearing = Observable.FromEventPattern<EventHandler, EventArgs>(addDisappearing, removeDisappearing).Select(_ => false);
            return appearing.Merge(disappearing).DistinctUntilChanged();
        }
    }
}
