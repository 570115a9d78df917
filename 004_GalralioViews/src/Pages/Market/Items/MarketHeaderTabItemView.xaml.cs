/*
 * Code-behind for an AbsoluteLayout view whose content is declared in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Market.Items
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MarketHeaderTabItemView : AbsoluteLayout
    {
        public MarketHeaderTabItemView()
        {
            // Builds the children declared in the XAML, so it must run before they are used.
            InitializeComponent();
        }
    }
}
