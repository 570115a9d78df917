/*
 * Builds the small-layout tariffs page in code and binds each view to properties or commands of
 * NewTariffsPageViewModel. The constructor runs InitializeComponent, then BuildContent, then sets
 * the Android soft input mode and links two event properties to resources. BuildContent makes an
 * update-app view, a no-internet view and a content stack. The first two views bind visibility to
 * IsWithoutInternetVisible, the first through an inverted converter. The content stack holds the
 * banner, the postponed publication controls, the tariff list and the action buttons, and its
 * visibility follows IsContentVisible.
 */
using Dorvira.Clickstream.Core.Events;
using Galralio.Controls;
using Galralio.Controls.Shimmer;
using Galralio.Controls.Toolbar;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Core.ViewModels.Tariffs.Items;
using Galralio.Views.Base;
using Galralio.Views.DataTemplates.Tariffs.Items;
using Galralio.Views.Pages.Tariffs.Card;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Galralio.Core.Navigation.Attributes;
using Galralio.Views.Base.Attributes;

namespace Galralio.Views.Pages.Tariffs
{
    [PagePresentation(typeof(NewTariffsPageViewModel))]
    public partial class NewTariffsPage : ToolbarContentPage<NewTariffsPageViewModel>
    {
        public NewTariffsPage()
        {
            InitializeComponent();
            // BuildContent runs after InitializeComponent, so the Content it assigns replaces any
            // Content set by InitializeComponent.
            BuildContent();
            Application.Current.On<Android>().SetWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Pan);
            // Both calls set the same setting, so the later one wins and Android resizes the
            // window for the soft keyboard.
            Application.Current.On<Android>().SetWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);

            // Ties both event properties to resource keys, so they follow later changes to those
            // resource entries.
            this.DynamicResource(ClickCastEventProperty, Constants.ClickCastEventPropertyKey)
                .DynamicResource(CastEventProperty, Constants.CastEventPropertyKey);
        }

        private void BuildContent()
        {
            var updateAppView = new ContentView();
            // The inverted converter shows this view when IsWithoutInternetVisible is false and
            // hides it when it is true.
            updateAppView.SetBinding(IsVisibleProperty, new Binding(nameof(NewTariffsPageViewModel.IsWithoutInternetVisible), converter: new InvertedBoolConverter()));
            updateAppView.SetBinding(BindingContextProperty, nameof(NewTariffsPageViewModel.UpdateAppViewModel));

            var updateAppBanner = new ContentView();
            // The banner shares UpdateAppViewModel with updateAppView but sits inside the content
            // stack, so IsContentVisible also hides it.
            updateAppBanner.SetBinding(BindingContextProperty, nameof(NewTariffsPageViewModel.UpdateAppViewModel));

            var withoutInternetView = new ContentView();
            withoutInternetView.SetBinding(IsVisibleProperty, nameof(NewTariffsPageViewModel.IsWithoutInternetVisible));
            withoutInternetView.SetBinding(BindingContextProperty, nameof(NewTariffsPageViewModel.WithoutInternetViewModel));

            var postponedPublicationSwitch = new Switch();
            // TwoWay binding writes each toggle back to IsPostponedPublicationVisible.
            postponedPublicationSwitch.SetBinding(Switch.IsToggledProperty, new Binding(nameof(NewTariffsPageViewModel.IsPostponedPublicationVisible), BindingMode.TwoWay));

            var postponedPublicationButton = new Button();
            postponedPublicationButton.SetBinding(Button.CommandProperty, nameof(NewTariffsPageViewModel.ShowPostponedPublicationCommand));

            var tariffsView = new CollectionView();
            tariffsView.SetBinding(CollectionView.ItemsSourceProperty, nameof(NewTariffsPageViewModel.Items));

            var refreshView = new RefreshView { Content = tariffsView };
            // A pull-to-refresh sets IsRefreshing to true, and TwoWay binding passes that value
            // into IsAppStoreChecking.
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding(nameof(NewTariffsPageViewModel.IsAppStoreChecking), BindingMode.TwoWay));

            var compareTariffsButton = new Button();
            compareTariffsButton.SetBinding(Button.CommandProperty, nameof(NewTariffsPageViewModel.ShowCompareTariffsCommand));

            var chooseHelpingSwitch = new Switch();
            chooseHelpingSwitch.SetBinding(Switch.IsToggledProperty, new Binding(nameof(NewTariffsPageViewModel.IsChooseHelping), BindingMode.TwoWay));

            var returnCallButton = new Button();
            returnCallButton.SetBinding(Button.CommandProperty, nameof(NewTariffsPageViewModel.ReturnCallCommand));

            var contentView = new StackLayout
            {
                Children =
                {
                    updateAppBanner,
                    postponedPublicationSwitch,
                    postponedPublicationButton,
                    refreshView,
                    compareTariffsButton,
                    chooseHelpingSwitch,
                    returnCallButton
                }
            };
            // When IsContentVisible is false, every child of this stack is hidden, including the
            // tariff list and its buttons.
            contentView.SetBinding(IsVisibleProperty, nameof(NewTariffsPageViewModel.IsContentVisible));

            Content = new StackLayout
            {
                Children =
                {
                    updateAppView,
                    withoutInternetView,
                    contentView
                }
            };
        }
    }
}
