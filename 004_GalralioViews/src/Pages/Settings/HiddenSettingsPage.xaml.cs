/*
 * A XAML-compiled settings page on the generic toolbar page base, with a presentation attribute
 * naming HiddenSettingsPageViewModel.
 */
using Galralio.Core;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Settings;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PagePresentation(typeof(HiddenSettingsPageViewModel))]
    public partial class HiddenSettingsPage : ToolbarContentPage<HiddenSettingsPageViewModel>
    {
        public HiddenSettingsPage()
            : base(false)
        {
            // Builds the controls declared in the page's XAML; without this call the page stays
            // empty.
            InitializeComponent();
        }
    }
}
