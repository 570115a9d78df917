/*
 * Grid-based photo item view whose content is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Cells.Photos
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PhotoItemView : Grid
	{
		public PhotoItemView()
		{
			// Builds the XAML-declared children; without this call the grid stays empty.
			InitializeComponent();
        }
    }
}
