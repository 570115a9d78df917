/*
 * A StackLayout whose child views come from its XAML, loaded at construction.
 */
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search.Filter
{
    public partial class AdsTypeFilter : Xamarin.Forms.StackLayout
    {
        public AdsTypeFilter()
        {
            InitializeComponent();
        }
    }
}
