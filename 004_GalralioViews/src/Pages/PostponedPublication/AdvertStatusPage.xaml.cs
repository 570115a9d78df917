/*
 * Code-behind for the Xamarin.Forms page that the PagePresentation attribute pairs with
 * AdvertStatusPageViewModel; it only builds the page through the toolbar base class.
 */
using Galralio.Core.Common;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.PostponedPublication;
using Galralio.Core.ViewModels.PostponedPublication.Items;
using Galralio.Common.Helpers;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.PostponedPublication
{
    [PagePresentation(typeof(AdvertStatusPageViewModel))]
    public partial class AdvertStatusPage : ToolbarContentPage<AdvertStatusPageViewModel>
    {
        public AdvertStatusPage() : base(false)
        {
            // Loads the page's XAML markup, which creates its declared controls; they stay unset
            // until this runs.
            InitializeComponent();
        }
    }
}
