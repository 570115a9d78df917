/*
 * Declares a settings page built on ToolbarContentPage for DecorationSettingsPageViewModel, with
 * an attribute that names the same view model type.
 */
using Galralio.Core.ViewModels.Settings;
using Galralio.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Settings
{
    [global::Galralio.Core.Navigation.Attributes.PagePresentationAttribute(typeof(global::Galralio.Core.ViewModels.Settings.DecorationSettingsPageViewModel))]
    public partial class DecorationSettingsPage : global::Galralio.Views.Base.ToolbarContentPage<global::Galralio.Core.ViewModels.Settings.DecorationSettingsPageViewModel>
    {
        public DecorationSettingsPage() : base(false)
        {
            // Builds the controls declared in the page's paired XAML file.
            InitializeComponent();
        }
    }
}
