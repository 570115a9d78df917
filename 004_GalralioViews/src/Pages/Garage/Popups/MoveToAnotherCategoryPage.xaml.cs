/*
 * Code-behind for an overlay page tied, through its attribute, to the move-to-another-category
 * view model.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage.Popups;
using Galralio.Views.Base.Overlay;

namespace Galralio.Views.Pages.Garage.Popups;

[PagePresentation(typeof(MoveToAnotherCategoryPageViewModel))]
public partial class MoveToAnotherCategoryPage : OverlayView<MoveToAnotherCategoryPageViewModel>
{
    public MoveToAnotherCategoryPage()
    {
        // Loads the paired XAML markup into this page.
        InitializeComponent();
    }
}
