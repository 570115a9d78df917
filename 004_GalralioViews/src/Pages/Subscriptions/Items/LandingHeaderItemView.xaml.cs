/*
 * A Grid subclass whose children come from its paired XAML markup.
 */
using Xamarin.Forms;

namespace Galralio.Views.Pages.Subscriptions.Items
{
    public partial class LandingHeaderItemView : Grid
    {
        public LandingHeaderItemView()
        {
            // Without this call the grid shows no children.
            InitializeComponent();
        }
    }
}
