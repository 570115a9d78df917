/*
 * Drives the not-ready view's animation from the view model's error flag while the page is
 * visible: appearing subscribes to the flag, and disappearing stops the animation and drops the
 * subscription.
 */
using System;
using System.Reactive.Linq;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Checks.Car;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using ReactiveUI;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.CarChecks
{
    [PagePresentation(typeof(AutotekaCheckByAdvertPageVm))]
    public partial class AutotekaCheckByAdvertPage : ToolbarContentPage<AutotekaCheckByAdvertPageVm>
    {
        private IDisposable _vmSubscription;

        public AutotekaCheckByAdvertPage() : base(false)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            SubscribeOnVmProperties();
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Stop the animation before unsubscribing so it does not keep running off-screen; the
            // flag passed is false here, which stops it.
            AutotekaNotReadyView.StartStopAnimation(false);
            _vmSubscription?.Dispose();
            base.OnDisappearing();
        }

        private void SubscribeOnVmProperties()
        {
            // Disposing any earlier subscription first keeps repeated appearances from stacking
            // handlers.
            _vmSubscription?.Dispose();
            var vm = ViewModel;
            if (vm != null)
            {
                // WhenAnyValue emits the current IsError at once, so the animation state is set
                // immediately; IsError true is inverted to false and stops it, while false starts
                // it.
                _vmSubscription = vm.WhenAnyValue(o => o.IsError)
                    .Select(o => !o)
                    .Subscribe(AutotekaNotReadyView.StartStopAnimation);

                return;
            }

            // Without a view model there is nothing to observe, so the animation is kept stopped.
            AutotekaNotReadyView.StartStopAnimation(false);
        }
    }
}
