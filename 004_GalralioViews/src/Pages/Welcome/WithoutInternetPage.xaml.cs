/*
 * Xamarin.Forms page code-behind, tied to WithoutInternetPageViewModel by its PagePresentation
 * attribute.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Welcome;

namespace Galralio.Views.Pages.Welcome
{
    [PagePresentation(typeof(WithoutInternetPageViewModel))]
    public partial class WithoutInternetPage
    {
        public WithoutInternetPage() : base(false)
        {
            // Builds the controls declared in this page's XAML markup.
            InitializeComponent();
        }
    }
}
