/*
 * Shows a bound DocumentItemVm's preview image, with a placeholder icon as fallback. Each binding
 * context change sets the image from the current PreviewUrl, then replaces any earlier
 * subscription with one that redraws the image when PreviewUrl changes.
 */
using System;
using System.Reactive.Linq;
using Galralio.Common.Forms;
using Galralio.Core.ViewModels.Garage.Items;
using ReactiveUI;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage.Items
{
    public partial class DocumentItem
    {
        private DocumentItemVm? _viewModel;
        private IDisposable? _vmSubscription;

        public DocumentItem()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            // Cleared first, so a context that isn't a DocumentItemVm leaves no view model set.
            _viewModel = null;
            base.OnBindingContextChanged();
            if (BindingContext is not DocumentItemVm vm)
            {
                return;
            }
            _viewModel = vm;

            DocImage.Source = new PlaceholderImageSource
            {
                Image = _viewModel.PreviewUrl,
                Placeholder = "ic_docs_empty"
            };
            if (string.IsNullOrEmpty(_viewModel.PreviewUrl))
            {
                // With no preview URL, the frame border is hidden around the placeholder.
                DocFrame.BorderColor = Xamarin.Forms.Color.Transparent;
            }
            SubscribeOnVmProperties();
        }

        private void SubscribeOnVmProperties()
        {
            // Disposes the previous subscription so only one stays active.
            _vmSubscription?.Dispose();

            if (_viewModel == null)
            {
                return;
            }
            // WhenAnyValue emits the current value at once, then each change. ObserveOn moves the
            // Source update onto the UI thread.
            _vmSubscription = _viewModel.WhenAnyValue(o => o.PreviewUrl)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(previewUrl =>
                {
                    DocImage.Source = new PlaceholderImageSource
                    {
                        Image = previewUrl,
                        Placeholder = "ic_docs_empty"
                    };
                });
        }
    }
}
