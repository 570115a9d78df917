/*
 * Code-behind for a Xamarin.Forms page, tagged with FromOwnCarPageViewModel through
 * PagePresentation, whose XAML is compiled at build time.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.Garage.AddMyCar;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.Garage.AddMyCar
{
    [PagePresentation(typeof(FromOwnCarPageViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FromOwnCarPage
    {
        public FromOwnCarPage() : base(false)
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
