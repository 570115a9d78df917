/*
 * A StackLayout whose children are defined in its paired XAML markup.
 */
using Xamarin.Forms;

namespace Galralio.Views.Pages.Search
{
    public partial class SearchResultEmptyView : StackLayout
    {
        public SearchResultEmptyView()
        {
            // Builds the XAML-declared children; without this call the layout stays empty.
            InitializeComponent();
        }
    }
}
