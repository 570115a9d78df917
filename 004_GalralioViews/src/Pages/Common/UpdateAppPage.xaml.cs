/*
 * A Xamarin.Forms page with a transparent toolbar, tagged with UpdateAppPageViewModel as its view
 * model type.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Common;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Common
{
    [PagePresentationAttribute(typeof(UpdateAppPageViewModel))]
    public partial class UpdateAppPage : TransparentToolbarContentPage<UpdateAppPageViewModel>
    {
        public UpdateAppPage()
        {
            // Builds the controls declared in this page's XAML; without this call the page shows
            // nothing.
            InitializeComponent();
        }
    }
}
