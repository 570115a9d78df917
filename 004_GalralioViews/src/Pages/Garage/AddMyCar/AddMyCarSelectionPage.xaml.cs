/*
 * Page shown for AddMyCarSelectionPageViewModel under the "garage-add" key, with its layout loaded
 * from the paired XAML.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage.AddMyCar;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Garage.AddMyCar
{
    [PagePresentation(typeof(AddMyCarSelectionPageViewModel), new[] {"garage-add"})]
    public partial class AddMyCarSelectionPage : ToolbarContentPage<AddMyCarSelectionPageViewModel>
    {
        public AddMyCarSelectionPage()
            : base(false)
        {
            // Must run before any control declared in the XAML is touched.
            InitializeComponent();
        }

    }
}
