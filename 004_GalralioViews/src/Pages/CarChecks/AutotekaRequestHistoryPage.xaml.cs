/*
 * Page with compiled XAML, shown for AutotekaRequestHistoryPageViewModel through PagePresentation,
 * that puts keyboard focus on its input field whenever it appears.
 */
using Galralio.Common.Helpers;
using Galralio.Core.Models;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Checks.Car;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Galralio.Views.Toolbar;
using ReactiveUI;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.CarChecks
{
    [PagePresentation(typeof(AutotekaRequestHistoryPageViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutotekaRequestHistoryPage : ToolbarContentPage<AutotekaRequestHistoryPageViewModel>
    {
        
        public AutotekaRequestHistoryPage() : base(false)
        {
            // This builds the XAML controls, including InputEntry, so they exist before
            // OnAppearing uses them.
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This runs after the base handler, on every appearance, so the field gets focus again
            // when the user comes back to this page.
            InputEntry.FocusEntry();
        }
    }
}
