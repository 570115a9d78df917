/*
 * Code-behind for a Xamarin.Forms page typed to SpecialProgramsListPageViewModel through its
 * OverlayView base and tagged with that view model type by the PagePresentation attribute.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.SpecialPrograms;
using Galralio.Core.ViewModels.SpecialPrograms.Items;
using Galralio.Views.Base.Overlay;
using ReactiveUI;
using Xamarin.Forms;

namespace Galralio.Views.Pages.SpecialPrograms
{
    [PagePresentation(typeof(SpecialProgramsListPageViewModel))]
    public partial class SpecialProgramsListPage : OverlayView<SpecialProgramsListPageViewModel>
    {
        public SpecialProgramsListPage()
        {
            // Builds the controls declared in the page's XAML, so it must run before constructor
            // code touches any of them.
            InitializeComponent();
        }
    }
}
