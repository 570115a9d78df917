/*
 * Code-behind for a view whose XAML is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Subscriptions.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OptionItemView
    {
        public OptionItemView()
        {
            // Loads the view's controls as declared in its XAML markup.
            InitializeComponent();
        }
    }
}
