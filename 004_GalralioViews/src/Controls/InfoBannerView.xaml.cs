/*
 * Code-behind for a Grid whose children are declared in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class InfoBannerView : Grid
	{
		public InfoBannerView()
		{
			InitializeComponent();
		}
	}
}
