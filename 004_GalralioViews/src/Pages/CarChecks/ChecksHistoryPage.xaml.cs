/*
 * Code-behind for a toolbar page typed to ChecksHistoryPageVm and tied to a route string by its
 * presentation attribute; its only logic is the constructor, which passes false to the base page
 * and loads the XAML layout.
 */
using System.Reactive.Linq;
using Xamarin.CommunityToolkit.Effects;
using Galralio.Common.Helpers;
using Galralio.Core.Enums;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Checks;
using Galralio.Core.ViewModels.Checks.Car;
using Galralio.Core.ViewModels.Controls;
using Galralio.Core.ViewModels.Garage;
using Galralio.Views.Base;
using Galralio.Views.Controls;
using Galralio.Views.Toolbar;
using ReactiveUI;
using ReactiveUI.XamForms;

namespace Galralio.Views.Pages.CarChecks
{
    [PagePresentation(typeof(ChecksHistoryPageVm), "verification/autoteka-report")]
    public partial class ChecksHistoryPage : ToolbarContentPage<ChecksHistoryPageVm>
    {
        public ChecksHistoryPage()
            :base(false)
        {
            // InitializeComponent builds the controls declared in this page's XAML, so any named
            // element is only available after this call.
            InitializeComponent();
        }
    }
}
