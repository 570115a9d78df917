/*
 * Connects the home page's controls to its view model so that view model values drive what the
 * page shows and which commands its buttons and gestures run. The constructor loads the XAML
 * layout first, then registers a block with ReactiveUI that runs when the page is activated.
 * Inside that block, every binding is one-way, so values flow from the view model into the
 * controls and never back. Commands go to the header, tariff and recommendation areas, while flags
 * set visibility.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Home;
using Galralio.Core.ViewModels.Home.Items;
using Galralio.Core.ViewModels.Home.Sections;
using Galralio.Core.ViewModels.Main;
using Galralio.Core.ViewModels.Search.Items;
using Galralio.Views.Base;
using ReactiveUI;
using ReactiveUI.XamForms;
using System.Drawing;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Home
{
    [PagePresentation(typeof(HomePageViewModel))]
    public partial class HomePage : ToolbarContentPage<HomePageViewModel>
    {
        public HomePage()
        {
            // This builds the XAML tree that the binding selectors below navigate, so it has to
            // run before the page is activated.
            InitializeComponent();

            // ReactiveUI runs this block on each activation of the page rather than once at
            // construction, so bindings are set up when the page is shown.
            this.WhenActivated(disposables =>
            {
                this.OneWayBind(ViewModel, vm => vm.IsDemo, v => v.Page.IsVisibleForDemo);
                this.OneWayBind(ViewModel, vm => vm.OpenNotificationsPageCommand, v => v.Page.HeaderView.NotificationIconButton.Command);
                // For a chained path like NotificationVM.HasNotificationHub, ReactiveUI watches
                // each link, so replacing NotificationVM itself also refreshes the button.
                this.OneWayBind(ViewModel, vm => vm.NotificationVM.HasNotificationHub, v => v.Page.HeaderView.NotificationIconButton.HasNotificationHubExpression);
                this.OneWayBind(ViewModel, vm => vm.NotificationVM.HasUnreadMessages, v => v.Page.HeaderView.NotificationIconButton.HasUnreadMessages);
                this.OneWayBind(ViewModel, vm => vm.OpenSettingsPageCommand, v => v.Page.HeaderView.SettingsIconButton.Command);
                this.OneWayBind(ViewModel, vm => vm.IsDemo, v => v.Page.StoryViewerGrid.IsVisibleForDemo);
                // Visibility and items are separate bindings, so the viewer's visibility follows
                // HasStories rather than whether Stories is empty.
                this.OneWayBind(ViewModel, vm => vm.HasStories, v => v.Page.StoryViewer.IsVisible);
                this.OneWayBind(ViewModel, vm => vm.Stories, v => v.Page.StoryViewer.ItemsSource);
                // The whole tariff section object goes to the host view, and the lines below push
                // its colour and icon values into the host's buttons.
                this.OneWayBind(ViewModel, vm => vm.TariffSection, v => v.Page.TariffSectionHostView.TariffSection);
                this.OneWayBind(ViewModel, vm => vm.IsPurchaseEnable, v => v.Page.TariffSectionHostView.IsVisible);
                this.OneWayBind(ViewModel, vm => vm.TariffSection.CurrentTariffColor, v => v.Page.TariffSectionHostView.TariffSection.CurrentTariffColor);
                this.OneWayBind(ViewModel, vm => vm.OpenTrainingPageCommand, v => v.Page.TariffSectionHostView.TrainingIconButton.Command);
                this.OneWayBind(ViewModel, vm => vm.TariffSection.CurrentIconNewbie, v => v.Page.TariffSectionHostView.TrainingIconButton.Icon);
                this.OneWayBind(ViewModel, vm => vm.TariffSection.CurrentTariffTextColor, v => v.Page.TariffSectionHostView.TrainingIconButton.IconColor);
                this.OneWayBind(ViewModel, vm => vm.TariffSection.CurrentTariffColor, v => v.Page.TariffSectionHostView.TariffSection.CurrentTariffColor);
                this.OneWayBind(ViewModel, vm => vm.OpenMyPromoCodesPageCommand, v => v.Page.TariffSectionHostView.PromoCodesIconButton.Command);
                this.OneWayBind(ViewModel, vm => vm.TariffSection.CurrentIconPercent, v => v.Page.TariffSectionHostView.PromoCodesIconButton.Icon);
                this.OneWayBind(ViewModel, vm => vm.TariffSection.CurrentTariffTextColor, v => v.Page.TariffSectionHostView.PromoCodesIconButton.IconColor);
                this.OneWayBind(ViewModel, vm => vm.RecommendedItems, v => v.Page.RecommendationCarousel.ItemsSource);
                this.OneWayBind(ViewModel, vm => vm.AllRecommendationsCommand, v => v.Page.RecommendationHostView.ShowFullBookAdButton.Command);
                this.OneWayBind(ViewModel, vm => vm.MoreRecommendationsCommand, v => v.Page.RecommendationHostView.ShowAllRecommendationButton.Command);
                this.OneWayBind(ViewModel, vm => vm.HasRecommendations, v => v.Page.RecommendationHostView.IsVisible);
                // The widgets collection becomes the items of the content layout, so the main body
                // of the page is generated from it.
                this.OneWayBind(ViewModel, vm => vm.Widgets, v => v.Page.ContentLayout.ItemsSource);
                // Both foreign-IP label close gestures run the same toggle command.
                this.OneWayBind(ViewModel, vm => vm.TurnIsForeignIpLabelExpandedCommand, v => v.Page.ForeignIpSuccessLabelCloseGesture.Command);
                this.OneWayBind(ViewModel, vm => vm.TurnIsForeignIpLabelExpandedCommand, v => v.Page.ForeignIpRisksLabelCloseGesture.Command);
                this.OneWayBind(ViewModel, vm => vm.IsDemo, v => v.Page.IsVisibleForAuth);
                this.OneWayBind(ViewModel, vm => vm.AuthorizeCommand, v => v.Page.GetAccountButton.Command);
            });
        }
    }
}
