/*
 * Xamarin.Forms page shown for PostponedPublicationChoosePageViewModel, which recolours the status
 * bar from Page.GetBackgroundColor() each time it appears.
 */
using Dorvira.Events.Sdk;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.Resources.Strings;
using Galralio.Core.Tracking;
using Galralio.Core.ViewModels.Tariffs;
using Galralio.Views.Base;
using Her.Controls;
using Splat;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Tariffs
{
    [PagePresentation(typeof(PostponedPublicationChoosePageViewModel))]
    public partial class PostponedPublicationChoosePage : ToolbarContentPage<PostponedPublicationChoosePageViewModel>
    {
        public PostponedPublicationChoosePage()
        {
            // Builds the XAML-declared layout of this partial class.
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // Runs before base.OnAppearing, so the status bar colour is applied before the base
            // page's appearing logic.
            this.SetStatusBar(Page.GetBackgroundColor());
            base.OnAppearing();
        }
    }
}
