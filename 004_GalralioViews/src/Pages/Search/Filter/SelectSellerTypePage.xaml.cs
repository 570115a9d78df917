/*
 * Code-behind for a seller type selection page, linked to SelectSellerTypePageViewModel through
 * the PagePresentation attribute.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Search.Filter;

using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Search.Filter
{
    [PagePresentation(typeof(SelectSellerTypePageViewModel))]
    public partial class SelectSellerTypePage
    {
        public SelectSellerTypePage() : base(false)
        {
            // Builds the controls declared in the page's XAML, so they exist only after this call.
            InitializeComponent();
        }
    }
}
