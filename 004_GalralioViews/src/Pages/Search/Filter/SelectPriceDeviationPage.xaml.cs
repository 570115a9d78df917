/*
 * Keeps the page's displayed values in step with the view model: changes to FromValue, ToValue or
 * MaxValue are throttled to 250 ms and then refresh the view on the main thread, and appearing
 * also refreshes it. While the switch is panned, the content shifts the opposite way. When an
 * entry loses focus, editing ends after a half-second delay unless an entry regains focus first.
 */
using System;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using DynamicData.Binding;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Search.Filter
{
    [PagePresentation(typeof(SelectPriceDeviationPageViewModel))]
    public partial class SelectPriceDeviationPage : ToolbarContentPage<SelectPriceDeviationPageViewModel>
    {
        private const double MiddlePoint = 0.5;
        private IDisposable _vmSubscription;
        private bool _isEntryFocused;

        public SelectPriceDeviationPage() : base(false)
        {
            InitializeComponent();
            _switch.SwitchPanUpdate += (_, e) =>
            {
                // The shift is the negated sum of pan offset, reference x and margin; for example
                // 10 + 20 + 5 gives -35.
                _content.TranslationX = -(e.TranslateX + e.xRef + _switch.HorizontalSwitchMargin);
            };
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Drops the previous view model's subscription, so an old model no longer triggers
            // refreshes.
            _vmSubscription?.Dispose();

            if (ViewModel is null)
                return;

            _vmSubscription = ViewModel
                .WhenAnyPropertyChanged(
                    nameof(ViewModel.FromValue),
                    nameof(ViewModel.ToValue),
                    nameof(ViewModel.MaxValue))
                .ThrottleMs(250)
                .Subscribe(_ => Device.BeginInvokeOnMainThread(UpdateVisibleData))
                .DisposeWith(ViewModel.SubscriptionDisposables);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            UpdateVisibleData();
        }

        private void OnEntryUnfocused(object sender, FocusEventArgs e)
        {
            _isEntryFocused = false;
            // If an entry regains focus within 500 ms, the flag becomes true again and EndEditing
            // is skipped.
            Task.Run(async () =>
            {
                await Task.Delay(500);
                if (!_isEntryFocused)
                {
                    ViewModel?.EndEditing();
                }
            });
        }

        private void OnEntryFocused(object sender, FocusEventArgs e)
        {
            _isEntryFocused = true;
        }
    }
}
