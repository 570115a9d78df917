/*
 * Keeps the page's collection view scrolled to the last item of the view model's Profits. The view
 * model is cached when the binding context changes. After that, the page scrolls again whenever
 * any property of the collection view changes, and each time the page appears.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Views.Base;
using Galralio.Core.ViewModels.Garage;
using Galralio.Core.ViewModels.Garage.Items;

namespace Galralio.Views.Pages.Garage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyCarsAnalyticsPage : ToolbarContentPage<MyCarsAnalyticsPageViewModel>
    {
        private MyCarsAnalyticsPageViewModel? _viewModel;

        public MyCarsAnalyticsPage()
            : base(false)
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            // Cleared first so that a binding context of another type leaves no earlier view model
            // behind, and the scroll helper then does nothing.
            _viewModel = null;
            base.OnBindingContextChanged();

            if (BindingContext is not MyCarsAnalyticsPageViewModel pageViewModel)
            {
                return;
            }

            _viewModel = pageViewModel;

            this.CollectionView.PropertyChanged += OnElementPropertyChanged;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            CollectionViewScrollTo();
        }

        private void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CollectionViewScrollTo();
        }

        private void CollectionViewScrollTo()
        {
            ObservableCollection<CarProfitItem>? items = _viewModel?.Profits;
            if (items != null)
            {
                // Targets the last index, so five items scroll to index 4. The group index of -1
                // means the list is not grouped, and the jump is not animated.
                this.CollectionView.ScrollTo(items.Count() - 1, -1, ScrollToPosition.MakeVisible, false);
            }
        }
    }
}
