/*
 * Code-behind for a Grid whose children come from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WithoutInternetControl : Grid
    {
        public WithoutInternetControl()
        {
            // Builds the child elements from the XAML; without this call the grid stays empty.
            InitializeComponent();
        }
    }
}
