/*
 * Code-behind for a LightGrid control whose content is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HomePageTariffView
        : LightGrid
    {
		public HomePageTariffView()
		{
			// Builds the XAML-declared children, so named elements exist only after this call.
			InitializeComponent();
		}
	}
}
