/*
 * Builds the edit-search page by adding code-built vehicle filter and search settings views
 * beneath the XAML content, then resizes a row to make room for the on-screen keyboard.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.MySearches;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Search.MySearches
{
    [PagePresentation(typeof(EditSearchPageViewModel), new string[] { })]
    public partial class EditSearchPage : ToolbarContentPage<EditSearchPageViewModel>
    {
        public EditSearchPage() : base(false)
        {
            // Must run first, because StackPanel and the grid rows come from the XAML and exist
            // only after this call.
            this.InitializeComponent();
            // The code-built sections (EditSearchPage.VehicleFiltersSection, .VehicleFilterViews,
            // .SearchSettings) go under the filters of the XAML.
            StackPanel.Children.Add(CreateVehicleFiltersSection());
            foreach (var view in CreateVehicleFilterViews()) StackPanel.Children.Add(view);
            StackPanel.Children.Add(CreateSearchSettingsContent());
        }

        protected override void SetKeyboardCompensation(double height)
        {
            // Only the keyboard height beyond the bottom buttons row is added, never below zero:
            // keyboard 300 with row 50 gives 250, and keyboard 40 gives 0.
            KeyboardCompensationRow.Height = height > BottomButtonsRow.Height ? height - BottomButtonsRow.Height : 0;
        }
    }
}
