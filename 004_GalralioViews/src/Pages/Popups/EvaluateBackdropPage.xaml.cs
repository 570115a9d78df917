/*
 * Connects this popup page to its view model once a binding context is set. Two reactive
 * subscriptions pass view model changes through ThrottleMs(100) and onto the main thread: one
 * focuses the comment editor, the other reveals the comment area with a height animation. Editor
 * focus events show or hide a placeholder label.
 */
using Galralio.Core.Enums.Overlay;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Popups;
using Galralio.Views.Base.Overlay;
using ReactiveUI;
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Popups
{
    [PagePresentation(typeof(EvaluateBackdropPageViewModel))]
    public partial class EvaluateBackdropPage : OverlayView<EvaluateBackdropPageViewModel>
    {
        public EvaluateBackdropPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var vm = ViewModel;
            // Without a view model there is nothing to observe, so no subscriptions are made.
            if (vm is null)
                return;

            vm.WhenAnyValue(a => a.FocusOnComment)
                .ThrottleMs(100)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(val =>
                {
                    if (val)
                    {
                        CommentEditor.Focus();
                    }
                })
                .DisposeWith(vm.SubscriptionDisposables);

            vm.WhenAnyValue(a => a.UseRate, b => b.Rate)
                .ThrottleMs(100)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(val =>
                {
                    // Skips only when UseRate is true and Rate is 0, or when UseRate is true and
                    // the container is already visible.
                    if (val.Item1 && (val.Item2 == 0 || CommentContainer.IsVisible))
                        return;

                    CommentContainer.IsVisible = true;

                    // Grows HeightRequest from 0 to 128 in 16 ms steps over 200 ms.
                    CommentContainer.Animate("appearing", (double value) => CommentContainer.HeightRequest = value, 0, 128, 16, 200);
                })
                .DisposeWith(vm.SubscriptionDisposables);
        }

        private void OnEditorFocus(object sender, FocusEventArgs e)
        {
            PlaceholderLabel.IsVisible = false;
        }

        private void OnEditorUnfocused(object sender, FocusEventArgs e)
        {
            // Shows the placeholder again only if no comment text was entered.
            PlaceholderLabel.IsVisible = string.IsNullOrEmpty(ViewModel?.Comment);
        }
    }
}
