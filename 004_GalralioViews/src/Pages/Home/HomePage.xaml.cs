/*
 * Home screen page, linked to HomePageViewModel by its PagePresentation attribute and built on a
 * toolbar base page.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Home;
using Xamarin.Forms;
using Galralio.Views.Base;

namespace Galralio.Views.Pages.Home
{
    [PagePresentation(typeof(HomePageViewModel))]
    public partial class HomePage : ToolbarContentPage<HomePageViewModel>
    {
        public HomePage()
            : base(false)
        {
            // Loads the layout from the paired XAML file.
            InitializeComponent();
        }
    }
}
