/*
 * Declares the page that the PagePresentation attribute pairs with CongratsPageViewModel, with its
 * XAML compiled at build time.
 */
using Galralio.Core.Navigation.Attributes;
using Galralio.Core.ViewModels.AccessRequest;
using Galralio.Views.Base;
using Xamarin.Forms.Xaml;

namespace Galralio.Views.Pages.AccessRequest
{
    [PagePresentation(typeof(CongratsPageViewModel))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Congrats : TransparentToolbarContentPage<CongratsPageViewModel>
    {
        public Congrats()
        {
            // Builds the XAML-defined layout, so the page's named controls exist only after this
            // call.
            InitializeComponent();
        }
    }
}
