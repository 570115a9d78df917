/*
 * Grid-based view whose content comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.PostponedPublication.Items
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AdvertStatusWithPriceView : Grid
	{
		public AdvertStatusWithPriceView()
		{
			// Creates the children declared in the XAML.
			InitializeComponent();
		}
	}
}
