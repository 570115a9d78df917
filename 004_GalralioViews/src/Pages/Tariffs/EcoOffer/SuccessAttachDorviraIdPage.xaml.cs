/*
 * A Xamarin.Forms page linked to its view model type through the PagePresentation attribute; its
 * layout comes from the companion XAML.
 */
using Galralio.Common.Helpers;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Tariffs.EcoOffer;
using Galralio.Views.Base;
using Xamarin.Forms;

namespace Galralio.Views.Pages.Tariffs.EcoOffer
{
    [PagePresentation(typeof(SuccessAttachDorviraIdPageViewModel))]
    public partial class SuccessAttachDorviraIdPage : ToolbarContentPage<SuccessAttachDorviraIdPageViewModel>
    {
        public SuccessAttachDorviraIdPage() : base(false)
        {
            // Builds the controls declared in the XAML, so it has to run in the constructor before
            // the page is displayed.
            InitializeComponent();
        }
    }
}
