/*
 * Declares a page tied by attribute to its view model type and the
 * "autotekaCarPreCheckDescription" key, and builds on a toolbar page base typed to that view
 * model.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Search
{
    [PagePresentation(typeof(AutotekaCarPreCheckDescriptionPageViewModel), new[] { "autotekaCarPreCheckDescription" })]
    public partial class AutotekaCarPreCheckDescriptionPage : ToolbarContentPage<AutotekaCarPreCheckDescriptionPageViewModel>
    {
        public AutotekaCarPreCheckDescriptionPage() : base(false)
        {
            // Builds the controls declared in the paired XAML; the page shows no content until
            // this runs.
            InitializeComponent();
        }
    }
}
