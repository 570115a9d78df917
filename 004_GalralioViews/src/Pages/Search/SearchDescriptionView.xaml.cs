/*
 * A Xamarin.Forms StackLayout whose child views are declared in its XAML markup.
 */
using Xamarin.Forms;

namespace Galralio.Views.Pages.Search {
    public partial class SearchDescriptionView : StackLayout {
        public SearchDescriptionView() {
            // Builds the XAML-declared children; without this call the layout stays empty.
            InitializeComponent();
        }
    }
}
