/*
 * Builds the page's small-layout UI in code, binding each control to a property of the page's view
 * model. Controls are stacked vertically: a search bar that is visible only in search mode, a
 * recommendations strip that is shown only outside it, the item list, continue areas, model and
 * generation filter views, and three footers made by CreateShowAdsFooter.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;
using Galralio.Views.Base;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Search
{
    [PagePresentationAttribute(typeof(SelectModelOrGenerationPageViewModel))]
    public partial class SelectModelOrGenerationPage : ToolbarContentPage<SelectModelOrGenerationPageViewModel>
    {
        /// <summary>
        /// Prefix joined to a property name in CreateShowAdsFooter, so the trailing dot is
        /// required.
        /// </summary>
        private const string ShowActionPath = "FilterActionsViewModel.ShowActionViewModel.";
        private const string ContinueCommandPath = "FilterActionsViewModel.ContinueActionViewModel.ContinueCommand";

        private Entry SearchEntry;

        private void InitializeComponent()
        {
            this.SetBinding(TitleProperty, nameof(SelectModelOrGenerationPageViewModel.Title));

            SearchEntry = new Entry();
            SearchEntry.SetBinding(VisualElement.IsVisibleProperty, nameof(SelectModelOrGenerationPageViewModel.IsSearchMode), BindingMode.TwoWay);
            SearchEntry.SetBinding(Entry.TextProperty, nameof(SelectModelOrGenerationPageViewModel.SearchText), BindingMode.TwoWay);

            var cancelButton = new Button { Text = "Cancel" };
            cancelButton.SetBinding(VisualElement.IsVisibleProperty, nameof(SelectModelOrGenerationPageViewModel.IsSearchMode), BindingMode.TwoWay);
            cancelButton.SetBinding(Button.CommandProperty, nameof(SelectModelOrGenerationPageViewModel.CancelSearchCommand));

            var searchBar = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };
            searchBar.SetBinding(VisualElement.IsVisibleProperty, nameof(SelectModelOrGenerationPageViewModel.IsSearchMode), BindingMode.TwoWay);
            searchBar.Children.Add(SearchEntry, 0, 0);
            searchBar.Children.Add(cancelButton, 1, 0);

            var recommendationsView = new CollectionView { ItemsLayout = LinearItemsLayout.Horizontal };
            recommendationsView.SetBinding(VisualElement.IsVisibleProperty, nameof(SelectModelOrGenerationPageViewModel.Recommendations), converter: new ListIsNotNullOrEmptyConverter());
            recommendationsView.SetBinding(ItemsView.ItemsSourceProperty, nameof(SelectModelOrGenerationPageViewModel.Recommendations));

            var recommendationsPanel = new ContentView { Content = recommendationsView };
            recommendationsPanel.SetBinding(VisualElement.IsVisibleProperty, nameof(SelectModelOrGenerationPageViewModel.IsSearchMode), BindingMode.TwoWay, new InvertedBoolConverter());

            var itemsView = new CollectionView();
            itemsView.SetBinding(ItemsView.ItemsSourceProperty, nameof(SelectModelOrGenerationPageViewModel.Items));

            var mainContinueActionView = new ContentView();
            mainContinueActionView.SetBinding(BindingContextProperty, nameof(SelectModelOrGenerationPageViewModel.ContinueActionViewModel));

            var clearItem = new ToolbarItem { Text = "Clear" };
            clearItem.SetBinding(MenuItem.CommandProperty, nameof(SelectModelOrGenerationPageViewModel.ClearCommand));
            ToolbarItems.Add(clearItem);

            var mainFooter = CreateShowAdsFooter(true);

            var modelsContinueActionView = new ContentView();
            modelsContinueActionView.SetBinding(BindingContextProperty, nameof(SelectModelOrGenerationPageViewModel.ContinueActionViewModel));

            var modelsFilterView = new ContentView();
            modelsFilterView.SetBinding(BindingContextProperty, nameof(SelectModelOrGenerationPageViewModel.ModelsFilterItemViewModel));

            var modelsFooter = CreateShowAdsFooter(false);

            var continueButton = new Button { Text = "Continue" };
            continueButton.SetBinding(Button.CommandProperty, ContinueCommandPath);

            var generationsFilterView = new ContentView();
            generationsFilterView.SetBinding(BindingContextProperty, nameof(SelectModelOrGenerationPageViewModel.GenerationsFilterItemViewModel));

            var generationsFooter = CreateShowAdsFooter(false);

            Content = new StackLayout
            {
                Children =
                {
                    searchBar,
                    recommendationsPanel,
                    itemsView,
                    mainContinueActionView,
                    mainFooter,
                    modelsContinueActionView,
                    modelsFilterView,
                    modelsFooter,
                    continueButton,
                    generationsFilterView,
                    generationsFooter
                }
            };
        }

        /// <summary>
        /// Only the main footer passes true; the other footers leave the apply button's text
        /// unbound.
        /// </summary>
        private static StackLayout CreateShowAdsFooter(bool bindApplyText)
        {
            var applyButton = new Button();
            if (bindApplyText)
                applyButton.SetBinding(Button.TextProperty, nameof(SelectModelOrGenerationPageViewModel.ApplyText));

            var countLabel = new Label();
            countLabel.SetBinding(Label.TextProperty, ShowActionPath + "CountOfAdsString");

            var countingIndicator = new ActivityIndicator();
            countingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, ShowActionPath + "IsCountingAds");

            applyButton.SetBinding(Button.CommandProperty, nameof(SelectModelOrGenerationPageViewModel.ApplyCommand));

            return new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { countLabel, countingIndicator, applyButton }
            };
        }
    }
}
