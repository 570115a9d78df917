/*
 * Ties the found-checks view model to this toolbar page through the presentation attribute, and
 * builds the page from its XAML markup when it is constructed.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Checks.Car;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.CarChecks
{
    [PagePresentation(typeof(AutotekaFoundChecksPageViewModel))]
    public partial class AutotekaFoundChecksPage : ToolbarContentPage<AutotekaFoundChecksPageViewModel>
    {
        public AutotekaFoundChecksPage() : base(false)
        {
            InitializeComponent();
        }
    }
}
