/*
 * Code-behind for a XAML page that the PagePresentation attribute ties to
 * InformationPageViewModel; it only loads its markup.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage.Popups;

namespace Galralio.Views.Pages.Garage.Popups
{
    [PagePresentation(typeof(InformationPageViewModel))]
    public partial class InformationPage
    {
        public InformationPage()
        {
            // Builds the XAML-declared elements, so they exist before the page is shown.
            InitializeComponent();
        }
    }
}
