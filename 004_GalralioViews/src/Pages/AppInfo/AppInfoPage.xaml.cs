/*
 * Code-behind for a Xamarin.Forms page that the PagePresentation attribute pairs with
 * AppInfoPageViewModel, built on the generic toolbar page base for that view model.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.AppInfo;
using Galralio.Views.Base;
using Galralio.Views.Toolbar;
using Galralio.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Effects;

namespace Galralio.Views.Pages.AppInfo
{
    [PagePresentation(typeof(AppInfoPageViewModel))]
    public partial class AppInfoPage : ToolbarContentPage<AppInfoPageViewModel>
    {
        public AppInfoPage() : base(false)
        {
            // Builds the controls declared in the matching XAML file, so any code that uses named
            // elements must come after this call.
            InitializeComponent();
        }
    }
}
