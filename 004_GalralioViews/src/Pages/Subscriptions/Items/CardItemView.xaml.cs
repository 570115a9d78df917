/*
 * Code-behind for a card item view, laid out in compiled XAML on a LightGrid.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Subscriptions.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardItemView : Controls.LightGrid
    {
	    public CardItemView ()
		{
			// Builds the elements declared in the XAML; without it the view shows none of them.
			InitializeComponent ();
		}
    }
}
