/*
 * Code-behind for a Xamarin.Forms Grid whose layout comes from its XAML.
 */
using Xamarin.Forms;

namespace Galralio.Views.Pages.Tariffs
{
	public partial class BuyBaseTariffView : Grid
	{
		public BuyBaseTariffView()
		{
			// Builds the XAML-declared children, so it must run before named elements are used.
			InitializeComponent();
		}
	}
}
