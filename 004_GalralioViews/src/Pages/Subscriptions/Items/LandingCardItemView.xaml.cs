/*
 * Code-behind for a XAML-defined card view built on LightGrid, with its layout declared in the
 * linked XAML file.
 */
using Galralio.Views.Controls;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Subscriptions.Items {
    
    [XamlFilePath("Views/Pages/Subscriptions/Items/LandingCardItemView.xaml")]
    public partial class LandingCardItemView : LightGrid {
        public LandingCardItemView() {
            // Builds the child elements declared in the XAML; without this call the view stays
            // empty.
            InitializeComponent();
        }
    }
}
