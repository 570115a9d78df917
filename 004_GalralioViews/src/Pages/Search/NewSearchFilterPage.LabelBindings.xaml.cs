/*
 * Wires the search filter page's labels, entries, layouts and tap gestures to string binding paths
 * once a view model is assigned. Each path, such as Price.Description, is resolved at runtime
 * against the control's binding context. A renamed property therefore compiles fine but leaves the
 * control without updates.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(NewSearchFilterPageViewModel))]
    public partial class NewSearchFilterPage : ToolbarContentPage<NewSearchFilterPageViewModel>
    {
        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // With no view model, this method sets no bindings and the controls stay unbound by
            // it.
            if (ViewModel != null)
            {
                this.PriceDescriptionLabel.SetBinding(Label.TextProperty, "Price.Description");
                this.PriceFromErrorLabel.SetBinding(Label.TextProperty, "Price.FromErrorMessage");
                this.PriceToErrorLabel.SetBinding(Label.TextProperty, "Price.ToErrorMessage");
                this.PriceCommonErrorLabel.SetBinding(Label.TextProperty, "Price.CommonErrorMessage");

                this.PriceRecommendationsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Price.Recommendations");
                // The demo layout reads the same recommendations as the regular layout and is
                // shown only while IsDemo is true.
                this.PriceDemoRecommendationsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Price.Recommendations");
                this.PriceDemoRecommendationsLayout.SetBinding(VisualElement.IsVisibleProperty, "IsDemo");

                this.PriceDeviationFilterView.Entry.SetBinding(Entry.PlaceholderProperty, "PriceDeviation.Placeholder");
                this.PriceDeviationFilterView.SetBinding(VisualElement.IsVisibleProperty, "PriceDeviation.IsAvailable");
                // The header tap here and the entry tap below both run the same TapCommand.
                this.PriceDeviationFilterTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "PriceDeviation.TapCommand");
                this.PriceDeviationFilterHeaderLabel.SetBinding(Label.TextProperty, "PriceDeviation.Title");
                this.PriceDeviationFilterView.Entry.SetBinding(Entry.TextProperty, "PriceDeviation.Value");
                this.PriceDeviationEntryTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "PriceDeviation.TapCommand");
                this.PriceDeviationClearTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "PriceDeviation.ClearCommand");
                // The clear button's visibility follows the same IsAvailable flag as the whole
                // deviation view, not whether a value has been entered.
                this.PriceDeviationFilterView.ClearButton.SetBinding(VisualElement.IsVisibleProperty, "PriceDeviation.IsAvailable");

                this.MileageFilterHeaderLabel.SetBinding(Label.TextProperty, "Mileage.Title");
                this.MileageFilterView.FromEntry.SetBinding(Entry.PlaceholderProperty, "Mileage.FromPlaceholder");
                this.MileageFilterView.ToEntry.SetBinding(Entry.PlaceholderProperty, "Mileage.ToPlaceholder");
                this.MileageFilterView.FromEntry.SetBinding(Entry.TextProperty, "Mileage.SelectedMinValue");
                this.MileageFilterView.ToEntry.SetBinding(Entry.TextProperty, "Mileage.SelectedMaxValue");
                // Only the To entry gets AfterEditingCommand, so pressing return in the From entry
                // does not run it.
                this.MileageFilterView.ToEntry.SetBinding(Entry.ReturnCommandProperty, "Mileage.AfterEditingCommand");

                // Setting this view's context to AdsTypeComponent makes bindings inside it resolve
                // against that object instead of the context it would otherwise inherit.
                this.AdsTypeFilterView.SetBinding(BindableObject.BindingContextProperty, "AdsTypeComponent");
                this.TransmissionTypeFilterHeaderLabel.SetBinding(Label.TextProperty, "TransmissionType.Title");
            }
        }
    }
}
