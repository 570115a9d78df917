/*
 * Scrolls the attached ScrollView to the child view whose BindingContext is the object bound to
 * ScrollToItem, searching the views listed in ElementsContainer. Each new ScrollToItem value
 * cancels any pending scroll. It then schedules a single scroll 250 ms later on the ReactiveUI
 * main-thread scheduler, so only the latest request runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using Galralio.Core.Common.Logger;
using ReactiveUI;
using Serilog;
using Xamarin.Forms;

namespace Galralio.Views.Controls.Behaviors
{
    public class ScrollViewToItemBehavior : BehaviorBase<ScrollView>
    {
        private readonly ILogger logger;
        /// <summary>
        /// Subscription for the pending delayed scroll; disposing it cancels that scroll before it
        /// fires.
        /// </summary>
        private IDisposable delayedScroll;

        public ScrollViewToItemBehavior()
        {
            this.logger = this.Logger();
        }
        
        /// <summary>
        /// Default binding mode is OneTime. Its contents are searched anew on each scroll request.
        /// </summary>
        public static readonly BindableProperty ElementsContainerProperty = BindableProperty.Create(
            "ElementsContainer",
            typeof(IList<View>),
            typeof(ScrollViewToItemBehavior),
            defaultBindingMode: BindingMode.OneTime,
            propertyChanged: null);

        public IList<View> ElementsContainer
        {
            get => (IList<View>) GetValue(ElementsContainerProperty);
            set => SetValue(ElementsContainerProperty, value);
        }

        public static readonly BindableProperty ScrollToItemProperty = BindableProperty.Create(
            "ScrollToItem",
            typeof(object),
            typeof(ScrollViewToItemBehavior),
            default(object),
            BindingMode.Default,
            propertyChanged: OnScrollToItemPropertyChanged);

        public object ScrollToItem
        {
            get => GetValue(ScrollToItemProperty);
            set => SetValue(ScrollToItemProperty, value);
        }

        private static void OnScrollToItemPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var behavior = (ScrollViewToItemBehavior) bindable;
            
            // The pending scroll is cancelled before any checks, so setting ScrollToItem to null
            // also cancels it.
            behavior.delayedScroll?.Dispose();

            var scrollView = behavior?.AssociatedObject;

            if (scrollView == null || newvalue == null)
            {
                return;
            }

            var container = behavior.ElementsContainer;

            if (container == null)
            {
                return;
            }

            // Matching uses reference equality on BindingContext, and the first matching view
            // wins; no match means no scroll.
            var element = container.FirstOrDefault(c => c.BindingContext == newvalue);

            if (element is null)
            {
                return;
            }

            // The timer emits once after 250 ms and the scroll runs on the main thread. The task
            // from ScrollToAsync is not awaited.
            behavior.delayedScroll = Observable.Timer(TimeSpan.FromMilliseconds(250))
                .Take(1)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Select(_ => element)
                .Subscribe(item =>
                {
                    behavior.logger.InformationEx($"Srcoll to {item.BindingContext}");
                    scrollView.ScrollToAsync(item, ScrollToPosition.MakeVisible, true);
                });
        }
    }
}
